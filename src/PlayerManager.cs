/*
 * Caches the sibling Indicator and PlayerController in Awake. In Start it hands each non-null
 * cockpit camera from the Indicator to the scene's FlightView through AddCamera. Because Awake
 * runs before Start, Indicate is already set when Start reads it.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    #region VarsInitialization
    [HideInInspector]
    public PlayerController PlayerControl;
    [HideInInspector]
    public Indicator Indicate;
    #endregion
    #region UnityMethods
    void Awake()
    {
        Indicate = this.GetComponent<Indicator>();
        PlayerControl = this.GetComponent<PlayerController>();
    }

    void Start ()
    {
        FlightView cc = (FlightView)FindObjectOfType(typeof(FlightView));
        if (Indicate.CockpitCamera.Length > 0)
        {
            for (int i = 0; i < Indicate.CockpitCamera.Length; i++)
            {
                if (Indicate.CockpitCamera[i] != null)
                {
                    cc.AddCamera(Indicate.CockpitCamera[i].gameObject);
                }
            }
        }
    }


    void Update ()
    {

    }
    #endregion
}
