// Stand-in for the game's fight engine: the AI opponent (tkd_ai_player) and the brain settings that drive it (tkd_ai_brain).
using System;
using tkd;
using tkd_ai_brain;

namespace tkd_ai_brain
{
	/// <summary>Chances are 0..1; thinkFrames is how long a decision is held; range is the distance the AI walks to (0: stays put).</summary>
	[Serializable]
	public class BrainConfig
	{
		public int thinkFrames;
		public float range, attackChance, blockChance, highChance, focusChance;
	}
}

namespace tkd_ai_player
{
	public interface ITextResourceRepository
	{
		string LoadText(string path);
	}

	/// <summary>The game installs the loader that turns a brain name into its settings.</summary>
	public static class BrainConfigSerializer
	{
		public static Func<string, BrainConfig> Deserialize;
	}

	internal class AiPlayer
	{
		readonly BrainConfig cfg;
		uint seed = 2463534242;
		int wait;
		Input2 held;

		public AiPlayer(BrainConfig cfg)
		{
			this.cfg = cfg;
		}

		float Next()
		{
			seed ^= seed << 13;
			seed ^= seed >> 17;
			seed ^= seed << 5;
			return (seed & 0xFFFFFF) / 16777216f;
		}

		/// <summary>Input for fighter me this frame: block an attack that can reach, kick when in reach, else walk to range.</summary>
		public Input2 Think(World w, int me)
		{
			var i = new Input2();
			if (w.Phase == SimulationPhase.RoundOver) i.Action = tkd.Action.Continue;
			if (w.Phase != SimulationPhase.Play) return i;
			if (--wait > 0) return held;
			wait = Math.Max(1, cfg.thinkFrames);

			float dist = ArenaSim.Distance(w);
			Move op = w.Avatars[1 - me].FindMove(ArenaSim.GetPlayingMoveType(w, 1 - me));
			Move atk = w.Avatars[me].FindMove(Next() < cfg.focusChance ? MoveType.FocusAttack
				: Next() < cfg.highChance ? MoveType.AttackHigh : MoveType.AttackLow);
			if (op.IsAttack && dist <= op.reach && Next() < cfg.blockChance) i.ButtonBlock = true;
			else if (dist <= atk.reach && Next() < cfg.attackChance)
			{
				i.ButtonPower = atk.type == MoveType.FocusAttack;
				i.ButtonHigh = atk.type == MoveType.AttackHigh;
				i.ButtonLow = atk.type == MoveType.AttackLow;
			}
			else if (cfg.range > 0)
			{
				i.ButtonForward = dist > cfg.range + 0.05f;
				i.ButtonBackward = dist < cfg.range - 0.05f;
			}
			held = i;
			held.ButtonPower = held.ButtonHigh = held.ButtonLow = false;
			return i;
		}
	}
}
