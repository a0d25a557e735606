/*
 * Credits screen. Begin replaces all views with the credits view, plays its animation with GoBack
 * as the finish callback, and wires the back button. End unhooks the button and stops the
 * animation. Both exits lead to Settings.
 */
using UnityEngine;

using Hello.Dependency;

public class StateCredits : BaseState
    {
        #region implemented abstract members of ApplicationState

        public override void Begin()
        {
            viewManager.RemoveAllActiveViews();
            ViewCredits viewCredits = viewManager.AddToActiveViews<ViewCredits>();
            if(viewCredits.creditAnimation != null)
            {
                viewCredits.creditAnimation.SampleStart();
                // When the animation finishes it returns to Settings the same way as the back
                // button.
                viewCredits.creditAnimation.Play(() => GoBack());
            }
            if(viewCredits.buttonBack != null)
            {
                viewCredits.buttonBack.Click = OnBackClick;
            }
        }
        public override void End()
        {
            ViewCredits credits = viewManager.GetView<ViewCredits>();
            if(credits.buttonBack != null)
            {
                // Clearing the handler stops a later click on this view from calling back into a
                // state that has been left.
                credits.buttonBack.Click = null;
            }
            if(credits.creditAnimation != null)
            {
                credits.creditAnimation.Stop();
            }
        }
        #endregion

        public void OnBackClick()
        {
            AudioInterface.PlaySound("gui_Button");
            GoBack();
        }

        public override void GoBack()
        {
            session.GotoState(new StateSettings(), true);
        }
    }
