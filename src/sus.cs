using UnityEngine;

public class sus : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows this object only while the hidden mode is saved as on.
        if(MainManager.Instance.susModeOn == true)
        {
        this.gameObject.SetActive(true);
        }
        else this.gameObject.SetActive(false);
        
        
    }

    public void KillSus()
    {
        this.gameObject.SetActive(false);
    }
}
