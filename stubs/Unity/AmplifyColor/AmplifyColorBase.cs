// Stands in for Amplify Color (third-party engine-side code): the colour-grading camera effect. It keeps its blend
// between the base and the target look; no image is graded.
using UnityEngine;

public class AmplifyColorBase : MonoBehaviour
{
	public float BlendAmount;
}
