/*
 * Every 0.3 seconds after being enabled, checks whether the attached ParticleSystem and its
 * children have finished, then deactivates the object if OnlyDeactivate is set or destroys it
 * otherwise.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class WFX_AutoDestructShuriken : MonoBehaviour
{

    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }
                else
                    Destroy(this.gameObject);
                break;
            }
        }
    }
}
