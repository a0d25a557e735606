/*
 * Name entry shown over the home 3D avatar. A coroutine repeatedly asks for a name, checks it, and
 * tries to authenticate with a fresh random token. On success it saves name, token and first-boot
 * flag, then goes Home.
 */
using Hello.Dependency;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class StateEnterName : BaseState
{
    public override IList<IDependency> GetDependencies()
    {
        List<IDependency> dependencies = new List<IDependency>();
        dependencies.Add(new DependencyViewManager(session));
        return dependencies;
    }

    ViewChangeName view;

    public override void Begin()
    {
        base.Begin();
        viewManager.RemoveAllActiveViews();
        var view3d = viewManager.AddToActiveViews<ViewHome3d>();
        view3d.SetupAvatar(session.localPlayerStats.avatar);
        view = viewManager.AddToActiveViews<ViewChangeName>();
        // Started on the service client singleton instead of session.StartCoroutine, so the
        // StopAllCoroutines in GotoState, which acts on the runner, does not end it.
        SingletonObject<ServiceClient2>.Instance.StartCoroutine(UpdateNameRoutine());
    }

    bool ValidateName(string inputName)
    {
        char currentChar;
        // Accepts 1 to 11 characters, all of them letters by char.IsLetter, which includes
        // non-Latin letters. "Ann" passes; "Ann1", "" or a 12-letter name fail.
        if(inputName.Length > 0 && inputName.Length < 12)
        {
            for(int i = 0;i < inputName.Length;i++)
            {
                currentChar = inputName[i];
                if(!char.IsLetter(currentChar))
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    IEnumerator UpdateNameRoutine()
    {
        string inputName = string.Empty;
        yield return new WaitForSeconds(1.5f);
        // When the client is already authenticated the loop is skipped and the state goes Home
        // after the first 1.5 s wait.
        while(!SingletonObject<ServiceClient2>.Instance.IsAuthenticated)
        {
            view.SetStatus(String.Empty);
            bool inputComplete = false;
            view.BeginInput((x) =>
            {
                inputName = x;
                inputComplete = true;
            }
            );

            // Polls once per frame until the view's callback delivers the entered text.
            while(!inputComplete)
            {
                yield return null;
            }

            if(!ValidateName(inputName))
            {
                inputName = string.Empty;
                view.SetStatus("Invalid name");
                yield return new WaitForSeconds(4f);
                // After showing the error for 4 s, the loop asks for input again.
                continue;
            }
            else
            {
                yield return new WaitForSeconds(.5f);
                view.SetStatus("Authenticating ... ");

                // A new GUID is generated per attempt and is stored only if that attempt
                // authenticates.
                string token = Guid.NewGuid().ToString();
                yield return SingletonObject<ServiceClient2>.Instance.Authenticate(inputName,token);

                if(SingletonObject<ServiceClient2>.Instance.IsAuthenticated)
                {
                    view.SetStatus("Authentication Successful");
                    yield return new WaitForSeconds(3f);
                    session.localPlayerStats.name = inputName;
                    session.localPlayerStats.networkToken = token;
                    session.localPlayerStats.hasPlayerFirstBoot = true;
                    // Stats are persisted before leaving, so the next boot takes the
                    // hasPlayerFirstBoot path.
                    session.localPlayerStats.Save();
                    yield return new WaitForSeconds(1.5f);
                }
                else
                {
                    view.SetStatus("Authentication Failed");
                    // Failure falls through to the loop test, which asks for a name again while
                    // still unauthenticated.
                    yield return new WaitForSeconds(2f);
                }

            }
        }

        session.GotoState(new StateHome(StateHome.State.Default),true);
    }
}
