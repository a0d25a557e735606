// Stand-in for the game's fight engine: a fighter's state in the arena and the events a simulation step raises.
namespace tkd.State.Arena
{
	public struct Player
	{
		public int Score, Stamina, StaminaMax;
		public float Position;
		public int MoveFrame, MoveAnim;
		internal MoveType Move;
		internal bool Ready;
	}

	public enum EventType
	{
		Hit, AttackBlock, AttackBlockFail, AttackBlockSuccess, AttackHit, AttackBlocked, AttackStarted, AttackTeched,
		AttackStartedTech, FocusAttackStarted, FocusAttacks, ClinchStartedAttacker, ClinchPushAway, ClinchSwing
	}

	public struct Event
	{
		public EventType EventType;
		public int Player;
		public int PlayerCollider;

		public Event(EventType type, int player, int collider = 0)
		{
			EventType = type;
			Player = player;
			PlayerCollider = collider;
		}
	}
}
