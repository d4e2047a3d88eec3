// Stand-in for Unity's ColorCorrectionCurves image effect on the camera: nothing is rendered here.
using UnityEngine;

public class ColorCorrectionCurves : MonoBehaviour
{
}
