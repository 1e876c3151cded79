using UnityEngine;

public class Arrow_Handler_Script: MonoBehaviour
{
    private GameObject arrow;
    private Transform target;
    private bool startFlag;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Update skips the arrow until ChangeTargetTransform has set both arrow and target, so
        // neither is used while unset.
        if (startFlag == true)
        {
            arrow.transform.LookAt(target, Vector3.up);
        }
    }

    public void ChangeTargetTransform(GameObject lStop, GameObject lArrow)
    {
        startFlag = true;

        arrow = lArrow;
        target = lStop.transform;
    }

}
