using UnityEngine;

namespace CalmefenSequences.Core
{
	/// <summary>
	/// Shows a number on the sibling tk2dTextMesh in format.
	/// </summary>
	public class ValueLabel : MonoBehaviour
	{
		public string format = "0";

		public float currentValue { get; private set; }

		public void SetValue(float value)
		{
			currentValue = value;
			GetComponent<tk2dTextMesh>().text = value.ToString(format);
		}
	}
}
