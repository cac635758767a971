using UnityEngine;
using UnityEngine.UI;

public class TimeMission : MonoBehaviour
{
    public bool TimeMissionBool;
    public float MissionTimeInSec;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // The timer is never reset, so turning the flag off and on again carries on from the time
        // already counted.
        if (TimeMissionBool)
        {
            timer += Time.deltaTime;

            
            // Clearing the flag below makes this branch run once, so GameOver is set a single
            // time.
            if (timer > MissionTimeInSec)
            {
                if (GetComponent<Level13Manager>() != null)
                {
                    GetComponent<Level13Manager>().enabled = false;
                }

                GameManager.GameOver = true;
                TimeMissionBool = false;
            }
        }
    }
}
