/*
 * Runs a queue of IChainReactionEvent one at a time. Update ticks the current event, and when that
 * event reports complete, Next calls its End, advances the list and begins the following event.
 * The chain is also the time source for its events: Add passes the chain in as each event's
 * timeProvider, and Now reads the timeProvider delegate, which is Time.time unless it is replaced.
 * The builder methods return this so calls can be chained, and Pause stops Update from ticking or
 * advancing.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Text;

namespace RenvaTra.ChainReaction{
	public class ChainReaction : ITimeProvider
	{
        private bool _isPaused = false;
        /// <summary>
        /// This delegate can be swapped; every added event reads time through Now, so the change
        /// applies to all of them.
        /// </summary>
        public Func<float> timeProvider = () => { return Time.time; };
		public ChainReaction() {
		}

		private ChainReactionEventList _list = new ChainReactionEventList();

		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder();
			foreach( IChainReactionEvent evt in _list )
			{
				string delegates = string.Empty;
                // The match is on the exact type, so subclasses of ChainReactionEvent are listed
                // without their delegate flags.
                if (evt.GetType() == typeof(ChainReactionEvent))
				{
					ChainReactionEvent checkDelegates = (ChainReactionEvent)evt;
					delegates = string.Format("OnBegin: {0},\tOnUpdate: {1},\tOnEnd: {2}", 
						checkDelegates.OnBegin==null?"null":"true", 
						checkDelegates.OnUpdate==null?"null":"true", 
						checkDelegates.OnEnd==null?"null":"true" );
				}
				sb.Append(string.Format( "{0}: {1}\n", evt.GetType(), delegates ) );
			}

			return sb.ToString ();
		}

		public void Clear()
		{
			_list.Dispose ();
			_list = new ChainReactionEventList ();
		}

		public void Add( IChainReactionEvent pEvent)
		{
			// The time provider is set before queuing, so the event can already call Now in Begin.
			pEvent.timeProvider = this;
			_list.Add (pEvent);
		}

		public ChainReaction AddDelay( float pTime )
		{
			this.Add (new ChainReactionDelayEvent (pTime));
			return this;
		}

		public ChainReaction AddAction ( Action pAction )
		{
			this.Add (new ChainReactionEvent ()
			{
				OnBegin = () => {pAction();}
			});
			return this;
		}
		
		public ChainReaction WaitUntil( Func<bool> pCheckComplete )
		{
			this.Add (new ChainReactionEvent () 
			{
				OnCheckComplete = pCheckComplete
			});
			return this;
		}

		public ChainReaction AddEnumerable( IEnumerable pEnumerable )
		{
			this.Add (new EnumeratorChainReactionEvent( pEnumerable.GetEnumerator() ));
			return this;
		}

		public void AddLog( string pMessage )
		{
			this.Add (new ChainReactionEvent () 
			{
				OnBegin = () => {Debug.Log(pMessage); }
			});
		}

        public void Pause()
        {
            _isPaused = true;
        }
        public void Resume()
        {
            _isPaused = false;
        }

		public void Update()
		{
            if( !_isPaused )
            {
                // With no current event, Update only calls Next, which begins the first queued
                // event; that event's own Update first runs on the following call.
                if (_list.current != null)
                {
                    _list.current.Update();
                    // Completion is checked right after the event's Update in the same call, so an
                    // event that finishes in one tick is ended without waiting another frame.
                    if (_list.current.CheckComplete())
                    {
                        Next();
                    }
                }
                else
                {
                    Next();
                }
            }
		}

		public bool isEmpty
		{
			get
			{
				// Both conditions are required, so the chain counts as busy while an event is
				// current.
				if (Count == 0 && _list.current == null)
				{
					return true;
				}
				return false;
			}
		}

		private void Next()
		{
            if (_list.current != null)
			{
				_list.current.End();
			}
			
			_list.Next();
			
			if (_list.current != null)
			{
				_list.current.Begin();
			}
			else
			{
				// Once the queue runs out, the list is disposed and replaced with a fresh one.
				Clear();
			}
		}

		public float Now ()
		{
			return timeProvider();
		}
	}
}
