// Stand-in for the game's fight engine: the fight data (animations, moves, avatars), the repository that
// loads it, the per-frame input and the engine's log and version.
using System;

namespace tkd
{
	public enum MoveType { Idle, Forward, Backward, Block, AttackLow, AttackHigh, FocusAttack, Hit }

	public class AnimFrame
	{
		public float x, y;
	}

	public class Anim
	{
		public string name;
		public AnimFrame[] frames;
	}

	public class Move
	{
		public string name;
		public MoveType type;
		public string[] animNames;
		public Anim[] anims;
		public int frames, hitFrame, score, collider, stamina;
		public float reach, speed;

		internal bool IsAttack { get { return type == MoveType.AttackLow || type == MoveType.AttackHigh || type == MoveType.FocusAttack; } }
	}

	public class StaminaConfig
	{
		public int maxAmount, regenPerFrame, lowAmount, blockCost, hitMaxLoss;
	}

	public class Avatar
	{
		public string name;
		public string[] moveNames;
		public Move[] moves;
		public StaminaConfig staminaConfig;
		public object userToken;

		public Move FindMove(MoveType t)
		{
			return Array.Find(moves, m => m.type == t);
		}
	}

	public abstract class Repository
	{
		public abstract string LoadText(string path);
		public abstract Anim LoadAnim(string name);
		public abstract Move LoadMove(string name);
		public abstract Avatar LoadAvatarNew(string name, bool isAiPlayer = false);
	}

	public class ArenaConfig
	{
		public Avatar[] avatars;

		public Avatar GetAvatarNew(int i)
		{
			return avatars[i];
		}
	}

	public class GameConfig
	{
		public ArenaConfig arenaConfig;
	}

	public static class Action
	{
		public const int Continue = 1;
	}

	public struct Input2
	{
		public bool ButtonForward, ButtonBackward, ButtonBlock, ButtonLow, ButtonHigh, ButtonPower;
		public int Action;
	}

	public static class Log
	{
		public static Action<string> logCallback;

		internal static void Write(string msg)
		{
			if (logCallback != null) logCallback(msg);
		}
	}

	public static class Version
	{
		public static readonly string AssemblyVersion = typeof(Version).Assembly.GetName().Version.ToString();
	}
}
