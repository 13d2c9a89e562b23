/*
 * Steers targetCar sideways at 15 units per second while this trigger overlaps a collider tagged
 * Finish. The direction comes from side and the static moveEnemyCarFence.fence, and one matching
 * animator trigger is kept set. Leaving the Finish collider sets the center trigger.
 */
using UnityEngine;

public class moveEnemyCar : MonoBehaviour
{
    public int side;
    public GameObject targetCar;
    public Animator carAnim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Finish"))
        {
            if (side == 0)
            {
                if (moveEnemyCarFence.fence == "left")
                {
                    // Translate moves in targetCar's local space, so right times -15 means 15
                    // units per second along local minus x. Example: 0.3 units in a 0.02 s frame.
                    targetCar.transform.Translate(Vector3.right * -15 * Time.deltaTime);

                    carAnim.SetTrigger("right");

                    // Resetting the other two triggers leaves only one pending, so the animator
                    // cannot fire a stale one later.
                    carAnim.ResetTrigger("left");
                    carAnim.ResetTrigger("center");
                }
                else
                {
                    // Left times -15 is plus x, the opposite direction from the branch above.
                    targetCar.transform.Translate(Vector3.left * -15 * Time.deltaTime);

                    carAnim.SetTrigger("left");

                    carAnim.ResetTrigger("right");
                    carAnim.ResetTrigger("center");
                }
            }

            if (side == 1)
            {
                if (moveEnemyCarFence.fence == "right")
                {
                    targetCar.transform.Translate(Vector3.left * -15 * Time.deltaTime);

                    carAnim.SetTrigger("left");

                    carAnim.ResetTrigger("right");
                    carAnim.ResetTrigger("center");
                }
                else
                {
                    targetCar.transform.Translate(Vector3.right * -15 * Time.deltaTime);

                    carAnim.SetTrigger("right");

                    carAnim.ResetTrigger("left");
                    carAnim.ResetTrigger("center");
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Finish"))
        {
            carAnim.SetTrigger("center");

            carAnim.ResetTrigger("left");
            carAnim.ResetTrigger("right");
        }
    }
}
