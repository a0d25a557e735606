using UnityEngine;

namespace CalmefenSequences.Core
{
	/// <summary>
	/// The text written so far on the sibling tk2dTextMesh; length is its number of characters.
	/// </summary>
	public class WriterLabel : MonoBehaviour
	{
		public int length
		{
			get { return text.Length; }
		}

		public string text
		{
			get { return GetComponent<tk2dTextMesh>().text ?? string.Empty; }
			set { GetComponent<tk2dTextMesh>().text = value; }
		}
	}
}
