/*
 * Tests for the CalmefenSequences player and its actions in the test engine: positions, rotations
 * and audio volume are sampled after frames of fixed length and compared with the expected
 * interpolation. Move adds a PositionAction on a child of the player, and Shot a counting one-shot
 * on the player's own object; the player runs both. The first test shows the ViewManager driving a
 * view's transitions through its "In" and "Out" children.
 */
using CalmefenSequences;
using CalmefenSequences.Actions;
using CalmefenSequences.Core;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SequenceTests
	{
		/// <summary>
		/// Counts OnAction calls to check how often a one-shot fires.
		/// </summary>
		class CountAction : OneShotAction
		{
			public int count;
			protected override void OnAction() { count++; }
		}

		public SequenceTests()
		{
			Engine.Reset();
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>
		/// Returns the player so calls can be chained, as two moves are chained below.
		/// </summary>
		static CalmefenSequencePlayer Move(CalmefenSequencePlayer player, Transform target, float start, float duration, float fromX, float toX)
		{
			PositionAction move = Child(player.gameObject, "Move").AddComponent<PositionAction>();
			move.targetTransform = target;
			move.startTime = start;
			move.duration = duration;
			move.from = new Vector3(fromX, 0f, 0f);
			move.to = new Vector3(toX, 0f, 0f);
			return player;
		}

		static CountAction Shot(CalmefenSequencePlayer player, float start, float duration)
		{
			CountAction shot = player.gameObject.AddComponent<CountAction>();
			shot.startTime = start;
			shot.duration = duration;
			return shot;
		}

		static CalmefenSequencePlayer NewPlayer()
		{
			return new GameObject("Sequence").AddComponent<CalmefenSequencePlayer>();
		}

		[Fact]
		public void ViewManagerShowsAndHidesAViewThroughItsInAndOutSequences()
		{
			GameObject gui = new GameObject("Gui");
			GameObject viewObject = Child(gui, "CoverUpView");
			viewObject.AddComponent<Camera>();
			Transform panel = Child(Child(viewObject, "Root"), "Panel").transform;
			// "In" slides the panel from −10 to 0 and "Out" from 0 to 10, each over 0.5 s.
			Move(Child(viewObject, "In").AddComponent<CalmefenSequencePlayer>(), panel, 0f, 0.5f, -10f, 0f);
			Move(Child(viewObject, "Out").AddComponent<CalmefenSequencePlayer>(), panel, 0f, 0.5f, 0f, 10f);
			CoverUpView view = viewObject.AddComponent<CoverUpView>();
			ViewManager manager = gui.AddComponent<ViewManager>();
			// After one frame the manager has put the view in HIDING with its object inactive.
			Engine.RunFrames(1);
			Assert.Equal(View.State.HIDING, view.state);
			Assert.False(viewObject.activeSelf);

			Assert.Same(view, manager.AddToActiveViews<CoverUpView>());
			Engine.RunFrames(1);
			Assert.Equal(View.State.TRANSITIONING_IN, view.state);
			Assert.Equal(-10f, panel.localPosition.x, 3);
			// One second outlasts the 0.5 s sequence, so the transition has ended.
			Engine.RunSeconds(1f);
			Assert.Equal(View.State.SHOWING, view.state);
			Assert.Equal(0f, panel.localPosition.x, 3);
			Assert.True(view.GetComponent<Camera>().enabled);

			manager.RemoveFromActiveViews<CoverUpView>();
			Engine.RunFrames(1);
			Assert.Equal(View.State.TRANSITIONING_OUT, view.state);
			Engine.RunSeconds(1f);
			Assert.Equal(View.State.HIDING, view.state);
			Assert.Equal(10f, panel.localPosition.x, 3);
			Assert.False(viewObject.activeSelf);
		}

		[Fact]
		public void CurvedActionsStartFromTheValueInTheSpaceTheyWriteAndMoveOverTheirTime()
		{
			GameObject parent = new GameObject("Parent");
			// The parent's world offset and turn mustn't matter: fromCurrent reads the local x of
			// 1 and local y angle of 30.
			parent.transform.position = new Vector3(10f, 0f, 0f);
			parent.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			Transform target = Child(parent, "Target").transform;
			target.localPosition = new Vector3(1f, 0f, 0f);
			target.localRotation = Quaternion.Euler(0f, 30f, 0f);
			CalmefenSequencePlayer player = NewPlayer();
			PositionAction move = Child(player.gameObject, "Move").AddComponent<PositionAction>();
			move.targetTransform = target;
			move.duration = 1f;
			move.fromCurrent = true;
			move.to = new Vector3(3f, 0f, 0f);
			RotationAction turn = Child(player.gameObject, "Turn").AddComponent<RotationAction>();
			turn.targetTransform = target;
			turn.duration = 1f;
			turn.fromCurrent = true;
			turn.to = new Vector3(0f, 50f, 0f);
			SoundVolumeAction fade = Child(player.gameObject, "Fade").AddComponent<SoundVolumeAction>();
			fade.targetAudioSource = new GameObject("Source").AddComponent<AudioSource>();
			fade.duration = 1f;
			fade.to = 1f;

			player.Play();
			// Two 0.25 s frames are half of the 1 s actions: x = 1 + (3 − 1) × 0.5 = 2, angle 30 →
			// 40, volume half of 1.
			Engine.RunFrames(2, 0.25f);
			Assert.Equal(2f, target.localPosition.x, 3);
			Assert.Equal(40f, target.localRotation.eulerAngles.y, 3);
			Assert.Equal(0.5f, fade.targetAudioSource.volume, 3);
		}

		[Fact]
		public void SpeedScalesPlaybackAndNegativeSpeedPlaysBackFromTheEnd()
		{
			Transform target = new GameObject("Target").transform;
			CalmefenSequencePlayer player = Move(NewPlayer(), target, 0f, 1f, 0f, 8f);
			// At speed 2 one 0.25 s frame covers 0.5 s of sequence: x = 8 × 0.5 = 4; the next
			// frame reaches 8 and ends playback.
			player.speed = 2f;
			player.Play();
			Engine.RunFrames(1, 0.25f);
			Assert.Equal(4f, target.localPosition.x, 3);
			Engine.RunFrames(1, 0.25f);
			Assert.Equal(8f, target.localPosition.x, 3);
			Assert.False(player.isPlaying);

			// Negative speed starts from the end: after 0.25 s x = 8 − 2 = 6, and three more
			// frames reach 0.
			player.speed = -1f;
			player.Play();
			Engine.RunFrames(1, 0.25f);
			Assert.Equal(6f, target.localPosition.x, 3);
			Engine.RunFrames(3, 0.25f);
			Assert.Equal(0f, target.localPosition.x, 3);
			Assert.False(player.isPlaying);
		}

		[Fact]
		public void SamplingPosesTheEndOrTheStartAtOnceWithoutFiringOneShots()
		{
			Transform target = new GameObject("Target").transform;
			// Two moves back to back: 0 → 4 over [0, 1] s, then 4 → 8 over [1, 2] s; the one-shot
			// sits at 0.5 s.
			CalmefenSequencePlayer player = Move(Move(NewPlayer(), target, 0f, 1f, 0f, 4f), target, 1f, 1f, 4f, 8f);
			CountAction shot = Shot(player, 0.5f, 0f);
			player.SampleEnd();
			Assert.Equal(8f, target.localPosition.x, 3);
			player.SampleStart();
			Assert.Equal(0f, target.localPosition.x, 3);
			Assert.Equal(0, shot.count);
			Assert.False(player.isPlaying);
		}

		[Fact]
		public void StopHaltsMidWayWithoutTheCallbackAndPlayGoesOnFromThere()
		{
			Transform target = new GameObject("Target").transform;
			CalmefenSequencePlayer player = Move(NewPlayer(), target, 0f, 1f, 0f, 4f);
			CountAction shot = Shot(player, 0f, 1f);
			int done = 0;
			player.Play(() => done++);
			Engine.RunFrames(2, 0.25f);
			// Stopped at 0.5 s (x = 2); the next four frames change nothing and the callback is
			// not run.
			player.Stop();
			Engine.RunFrames(4, 0.25f);
			Assert.Equal(2f, target.localPosition.x, 3);
			Assert.False(player.isPlaying);
			Assert.Equal(0, done);

			// Play resumes from 0.5 s; after 0.25 s x = 3, and the end runs no callback since this
			// Play passed none.
			player.Play();
			Engine.RunFrames(1, 0.25f);
			Assert.Equal(3f, target.localPosition.x, 3);
			Engine.RunFrames(4, 0.25f);
			Assert.False(player.isPlaying);
			Assert.Equal(0, done);
			Assert.Equal(1, shot.count);
		}

		[Fact]
		public void TheCallbackAndEachOneShotRunOncePerPlayThrough()
		{
			Transform target = new GameObject("Target").transform;
			CalmefenSequencePlayer player = Move(NewPlayer(), target, 0f, 1f, 0f, 4f);
			CountAction atStart = Shot(player, 0f, 0f);
			CountAction halfway = Shot(player, 0.5f, 0f);
			int done = 0;
			player.Play(() => done++);
			// Eight 0.25 s frames pass the 1 s end, so the callback and each one-shot run once.
			Engine.RunFrames(8, 0.25f);
			Assert.Equal(1, done);
			Assert.Equal(1, atStart.count);
			Assert.Equal(1, halfway.count);

			// At its end Play starts over; PlayFromStart rewinds mid-way.
			player.Play(() => done++);
			Engine.RunFrames(3, 0.25f);
			player.PlayFromStart(() => done++);
			// After both calls, done rises by one and each one-shot has fired twice more, once per
			// pass over its time.
			Engine.RunFrames(8, 0.25f);
			Assert.Equal(2, done);
			Assert.Equal(3, atStart.count);
			Assert.Equal(3, halfway.count);
		}
	}
}
