/*
 * First-run state. On Begin it builds a FirstBoot game definition against the opponent at index 1
 * in the Dojang arena, then moves to region selection, which is followed by the pre-game state.
 */
using UnityEngine;

using System.Collections.Generic;
using Hello.Dependency;

public class StateFirstBoot : BaseState
    {
        public override void Begin()
        {
            GotoFirstBoot();
        }

        void GotoFirstBoot()
        {
            // Index 1 of the opponent list, so that list must hold at least two entries.
            OpponentDefinition opp = OpponentDatabase.Instance.Opponents[1];
            session.gameDefinition = new GameDefinition(){ 
                opponent = opp, 
                player = session.localPlayerStats.GetUserAvatarDefinition(),
                gameMode = GameMode.FirstBoot,
                arena = Arena.Dojang,
            };
            // Chains through region selection; StatePreGame is handed over as the state to enter
            // afterwards.
            session.GotoState(new StateSelectRegion(new StatePreGame()), true);
        }

        public override IList<IDependency> GetDependencies()
        {
            List<IDependency> dependencies = new List<IDependency>();
            dependencies.Add(new DependencyViewManager(session));
            return dependencies;
        }
    }
