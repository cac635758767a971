/*
 * Fires a bullet that destroys itself after Lifetime seconds. While Target1 is set, each frame
 * moves it straight toward the target by at most SpeedMax times the frame time. It is also
 * destroyed on hitting anything not tagged Human, Friend or Tank.
 */
using UnityEngine;

public class MoverBullet : WeaponBase
{
    #region VarsInitialization
    public int Lifetime;
    public GameObject Target1;

    public float Damping = 3.0F;
    public float SpeedMax = 10;
    #endregion

    #region UnityMethods
    void Start ()
    {
        Destroy(this.gameObject, Lifetime);
    }
    void Update ()
    {
        if (Target1)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target1.transform.position, SpeedMax * Time.deltaTime);
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag != "Human" && other.gameObject.tag != "Friend" && other.gameObject.tag != "Tank")
        {

            Destroy(this.gameObject);
        }
    }
    #endregion
}
