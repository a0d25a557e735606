// Stand-in for the game's fight engine: the state of one match and its fixed-step simulation (60 frames a second)
// of two fighters: walking, blocking, low and high kicks, the focus attack, stamina, score and rounds.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ArenaEvent = tkd.State.Arena.Event;
using ArenaPlayer = tkd.State.Arena.Player;
using EventType = tkd.State.Arena.EventType;

namespace tkd
{
	public enum SimulationPhase { Intro, Play, RoundOver, MatchOver, Disconnected }

	public unsafe class World
	{
		public Avatar[] Avatars;
		public SimulationPhase Phase;
		public int Round, RoundFrame, PhaseFrame;
		public List<ArenaEvent> Events = new List<ArenaEvent>();
		ArenaPlayer[] players = GC.AllocateArray<ArenaPlayer>(2, true);

		public World(Avatar[] avatars)
		{
			Avatars = avatars;
			ArenaSim.StartRound(this);
		}

		/// <summary>Points into this world's pinned storage: valid while the world lives.</summary>
		public ArenaPlayer* Player(int p)
		{
			return (ArenaPlayer*) Unsafe.AsPointer(ref players[p]);
		}

		internal World Clone()
		{
			var w = (World) MemberwiseClone();
			w.players = GC.AllocateArray<ArenaPlayer>(2, true);
			players.CopyTo(w.players, 0);
			w.Events = new List<ArenaEvent>();
			return w;
		}
	}

	public static unsafe class ArenaSim
	{
		const int DEFAULT_ARENA_FRAMES = 3600, INTRO_FRAMES = 120;
		const float START = 1.5f, CLOSEST = 0.5f, WALL = 4f, PUSHBACK = 0.25f;

		public static int ARENA_FRAMES = DEFAULT_ARENA_FRAMES;

		public static void SetDefaultArenaFrames()
		{
			ARENA_FRAMES = DEFAULT_ARENA_FRAMES;
		}

		public static bool IsStaminaLow(World w, int p)
		{
			return w.Player(p)->Stamina < w.Avatars[p].staminaConfig.lowAmount;
		}

		public static MoveType GetPlayingMoveType(World w, int p)
		{
			return w.Player(p)->Move;
		}

		internal static float Distance(World w)
		{
			return w.Player(1)->Position - w.Player(0)->Position;
		}

		internal static void StartRound(World w)
		{
			for (int p = 0; p < 2; p++)
			{
				var pl = w.Player(p);
				pl->Position = p == 0 ? -START : START;
				pl->Stamina = pl->StaminaMax = w.Avatars[p].staminaConfig.maxAmount;
				pl->Ready = false;
				SetMove(w, p, MoveType.Idle);
			}
			w.RoundFrame = 0;
			SetPhase(w, SimulationPhase.Intro);
		}

		static void SetPhase(World w, SimulationPhase phase)
		{
			w.Phase = phase;
			w.PhaseFrame = 0;
		}

		static void SetMove(World w, int p, MoveType t, int anim = 0)
		{
			var pl = w.Player(p);
			pl->Move = t;
			pl->MoveFrame = 0;
			pl->MoveAnim = anim;
		}

		/// <summary>One frame; in0 and in1 are the inputs of fighters 0 and 1.</summary>
		internal static void Step(World w, Input2 in0, Input2 in1)
		{
			w.Events.Clear();
			w.PhaseFrame++;
			switch (w.Phase)
			{
				case SimulationPhase.Intro:
					if (w.PhaseFrame >= INTRO_FRAMES) SetPhase(w, SimulationPhase.Play);
					break;
				case SimulationPhase.Play:
					Control(w, 0, in0);
					Control(w, 1, in1);
					Move land0 = Advance(w, 0), land1 = Advance(w, 1);
					if (land0 != null) Land(w, 0, land0);
					if (land1 != null) Land(w, 1, land1);
					w.RoundFrame++;
					// The golden point round has no clock: it ends on the first score that breaks the tie.
					if (w.Round >= 3 ? w.Player(0)->Score != w.Player(1)->Score : w.RoundFrame >= ARENA_FRAMES) EndRound(w);
					break;
				case SimulationPhase.RoundOver:
					if (in0.Action == Action.Continue) w.Player(0)->Ready = true;
					if (in1.Action == Action.Continue) w.Player(1)->Ready = true;
					if (w.Player(0)->Ready && w.Player(1)->Ready)
					{
						w.Round++;
						StartRound(w);
					}
					break;
			}
		}

		static void EndRound(World w)
		{
			bool tie = w.Player(0)->Score == w.Player(1)->Score;
			SetPhase(w, w.Round < 2 || (w.Round == 2 && tie) ? SimulationPhase.RoundOver : SimulationPhase.MatchOver);
			SetMove(w, 0, MoveType.Idle);
			SetMove(w, 1, MoveType.Idle);
		}

		/// <summary>Starts the move the input asks for, unless an attack or a stagger is still playing.</summary>
		static void Control(World w, int p, Input2 i)
		{
			var pl = w.Player(p);
			Avatar av = w.Avatars[p];
			Move cur = av.FindMove(pl->Move);
			if ((cur.IsAttack || cur.type == MoveType.Hit) && pl->MoveFrame < cur.frames) return;

			MoveType t = i.ButtonPower ? MoveType.FocusAttack : i.ButtonHigh ? MoveType.AttackHigh : i.ButtonLow ? MoveType.AttackLow
				: i.ButtonBlock ? MoveType.Block : i.ButtonForward ? MoveType.Forward : i.ButtonBackward ? MoveType.Backward : MoveType.Idle;
			Move m = av.FindMove(t);
			if (m.IsAttack && pl->Stamina < m.stamina) m = av.FindMove(t = MoveType.Idle);
			if (t == pl->Move && !m.IsAttack) return;

			SetMove(w, p, t);
			if (!m.IsAttack) return;
			pl->Stamina -= m.stamina;
			w.Events.Add(new ArenaEvent(t == MoveType.FocusAttack ? EventType.FocusAttackStarted : EventType.AttackStarted, p));
		}

		/// <summary>Plays one frame of the fighter's move; gives the move if it reaches the opponent this frame.</summary>
		static Move Advance(World w, int p)
		{
			var pl = w.Player(p);
			Move m = w.Avatars[p].FindMove(pl->Move);
			pl->MoveFrame++;
			if (m.speed != 0) Push(w, p, m.speed);
			if (m.type == MoveType.Idle || m.type == MoveType.Forward || m.type == MoveType.Backward)
				pl->Stamina = Math.Min(pl->StaminaMax, pl->Stamina + w.Avatars[p].staminaConfig.regenPerFrame);
			if (!m.IsAttack || pl->MoveFrame != m.hitFrame) return null;
			if (m.type == MoveType.FocusAttack) w.Events.Add(new ArenaEvent(EventType.FocusAttacks, p));
			return Distance(w) <= m.reach ? m : null;
		}

		/// <summary>A kick that reaches: a block with stamina to pay for it stops it, else it scores.</summary>
		static void Land(World w, int a, Move m)
		{
			int d = 1 - a;
			var def = w.Player(d);
			StaminaConfig sc = w.Avatars[d].staminaConfig;
			if (def->Move == MoveType.Block)
			{
				if (def->Stamina >= sc.blockCost)
				{
					def->Stamina -= sc.blockCost;
					w.Events.Add(new ArenaEvent(EventType.AttackBlock, d));
					w.Events.Add(new ArenaEvent(EventType.AttackBlocked, a));
					return;
				}
				w.Events.Add(new ArenaEvent(EventType.AttackBlockFail, d));
			}
			w.Player(a)->Score += m.score;
			w.Events.Add(new ArenaEvent(EventType.AttackHit, a));
			w.Events.Add(new ArenaEvent(EventType.Hit, d, m.collider));
			def->StaminaMax = Math.Max(0, def->StaminaMax - sc.hitMaxLoss);
			def->Stamina = Math.Min(def->Stamina, def->StaminaMax);
			SetMove(w, d, MoveType.Hit, m.collider);
			Push(w, d, -PUSHBACK);
		}

		/// <summary>Moves a fighter by d towards its opponent (negative: away), between the walls and never closer than CLOSEST.</summary>
		static void Push(World w, int p, float d)
		{
			var pl = w.Player(p);
			float other = w.Player(1 - p)->Position;
			float x = p == 0 ? Math.Min(pl->Position + d, other - CLOSEST) : Math.Max(pl->Position - d, other + CLOSEST);
			pl->Position = Math.Clamp(x, -WALL, WALL);
		}
	}
}
