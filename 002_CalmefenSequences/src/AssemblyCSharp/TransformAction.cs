using System;
using CalmefenSequences;
using CalmefenSequences.Core;
using UnityEngine;

namespace AssemblyCSharp
{

	#if !CALMEFEN_DEBUG
	[Serializable]
	public class TransformAction {
	}
	#endif
}
