/*
 * Shakes the camera: six steps 0.03 s apart set it 0.1 up and 0.2 right or left of its start in
 * turn, then restore it; Shake calls made meanwhile are dropped.
 */
using UnityEngine;
using System.Collections;

//摄像机控制
public class CameraControl : MonoBehaviour
{
    private bool isShaking;

    //受伤时抖动一下
    public void Shake()
    {
        if (!isShaking)
        {
            StartCoroutine(ShakeCamera());
        }
    }

    IEnumerator ShakeCamera()
    {
        isShaking = true;
        Vector3 origin = transform.localPosition;
        for (int i = 0; i < 6; i++)
        {
            transform.localPosition = origin + new Vector3(i % 2 == 0 ? 0.2f : -0.2f, 0.1f, 0);
            yield return new WaitForSeconds(0.03f);
        }
        transform.localPosition = origin;
        isShaking = false;
    }
}
