/*
 * When fired, changes a tk2d sprite's image. It uses spriteName when that is set, and otherwise
 * the collection and id kept hidden from the inspector.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class tk2dSetSpriteAction : OneShotAction
	{
		public string spriteName;
		
		[HideInInspector]
		public int spriteId;
		[HideInInspector]
		public tk2dSpriteCollectionData spriteCollection;

		public tk2dBaseSprite targetSprite;

		protected override void OnAction()
		{
			if( string.IsNullOrEmpty( spriteName ) ) { 
				targetSprite.SetSprite(spriteCollection, spriteId);
			}
			else {
				targetSprite.SetSprite( spriteName );
			}
		}
	}
}
