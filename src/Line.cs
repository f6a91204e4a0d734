using UnityEngine;

/// <summary>
/// Makes a LineRenderer follow the given transforms on every frame.
/// </summary>
public class Line : MonoBehaviour
{
    private LineRenderer line;
    private Transform[] points;

    private void Awake()
    {
        line = GetComponent<LineRenderer>();
    }

    private void Start()
    {
        // A line already set up by SetUpLine keeps its number of points.
        if (points == null) { line.positionCount = 2; }
    }
    /// <summary>
    /// Has to be called before the first Update, which reads points and cannot run without it.
    /// </summary>
    public void SetUpLine(Transform[] points)
    {
        line.positionCount = points.Length ;
        this.points = points;
    }

    /// <summary>
    /// Positions are copied again each frame so the line stays with its moving points.
    /// </summary>
    private void Update()
    {
        for(int i = 0; i < points.Length; i++)
        {
            line.SetPosition(i, points[i].position);
        }
    }
}
