/*
 * Raises and lowers a barrier: when an object tagged "Vehicle" enters or leaves this object's
 * trigger, the matching animation plays on the bar after 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Barrier_Handler_Script : MonoBehaviour
{
    /// <summary>
    /// Needs an Animation component with clips named "BarrierAnimStart" and "BarrierAnimEnd".
    /// </summary>
    public GameObject bar;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.transform.tag.Equals("Vehicle"))
        {
            StartCoroutine(ManageGate(true));
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.transform.tag.Equals("Vehicle"))
        {
            StartCoroutine(ManageGate(false));
        }
    }

    private IEnumerator ManageGate(bool openFlag)
    {
        // Each trigger event runs its own delayed coroutine, so a quick enter and exit still play
        // both clips in order.
        yield return new WaitForSeconds(1.2f);
        if (openFlag)
        {
            bar.GetComponent<Animation>().Play("BarrierAnimStart");
        }
        else
        {
            bar.GetComponent<Animation>().Play("BarrierAnimEnd");
        }
    }
}
