/*
 * Moves the object back and forth between two points offset from its start position, three seconds
 * per leg. Running is checked once in Start: if the linked radial motion is not running then, the
 * object never moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineLinearMotion : MonoBehaviour
{

    public Vector3 pointB;
    public Vector3 pointA;
    public Vector3 min;
    public Vector3 max;
    public MachineRadialMotion radialMotion;

    IEnumerator Start()
    {
        pointA = new Vector3(transform.position.x + min.x, transform.position.y + min.y, transform.position.z + min.z);
        pointB = new Vector3(transform.position.x + max.x, transform.position.y + max.y, transform.position.z + max.z);
        if (radialMotion.isRunning)
        {
            while (true)
            {
                yield return StartCoroutine(MoveObject(transform, pointA, pointB, 3.0f));
                yield return StartCoroutine(MoveObject(transform, pointB, pointA, 3.0f));
            }
        }

    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        var i = 0.0f;
        // With time 3, rate is 1/3, so i reaches 1 after about 3 s; Lerp clamps i, so the leg ends
        // exactly at endPos.
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
}
