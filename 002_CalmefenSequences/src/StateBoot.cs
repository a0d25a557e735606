/*
 * Boot state. Begin sets up purchasing, analytics, the first-boot key gift, the frame rate and the
 * status label. Update then loads every TextAsset under Resources/Animations in time-sliced
 * batches while showing a percentage. After the last one, it picks the next state from the saved
 * player stats. Its language dependency makes GotoState load the language first.
 */
using UnityEngine;

using System.Collections.Generic;
using Hello.Dependency;

public class StateBoot : BaseState
{
    Object[] animations;
    int animIndex;
    string language = string.Empty;
    public string languageOverride = string.Empty;

    TkdUnityRepository repo;
    tk2dTextMesh textStatus;

    #region implemented abstract members of ApplicationState

    public override void Begin()
    {
        session.store.InitializePurchasing();
        #region Google Analytics
        bool isPayingUser = session.localPlayerStats.isPayingUser;
        GoogleAnalyticsTkd.Boot(isPayingUser);
        #endregion
        // The starting keys are granted only when the stats say they have not been received yet.
        if(!session.localPlayerStats.hasReceivedKeys)
        {
            session.localPlayerStats.IncreaseWithFirstBootGift(ApplicationSetting.Instance.startingKeys);
        }

        Application.targetFrameRate = TkdPerformanceSettings.GetIsLowEndDevice() ? 30 : 60;
        // Unity applies targetFrameRate only when vSyncCount is 0, so the 30/60 cap set just above
        // depends on this line.
        QualitySettings.vSyncCount = 0;
        #region status text
        GameObject statusText = GameObject.Find("TextStatus");
        if(statusText != null)
        {
            textStatus = statusText.GetComponent<tk2dTextMesh>();
        }
        SetStatus("Startup");
        // Resets loading progress, so a re-entered boot state starts again from the first
        // animation.
        animIndex = 0;
        #endregion
    }

    private void SetStatus(string status)
    {
        if(textStatus != null)
        {
            textStatus.text = status;
        }
    }

    private string GetLoadingText()
    {
        // Before the localizer is ready the label shows only the percentage.
        if(Globalizer.isReady)
        {
            return Globalizer.GetLocalizedPhrase("loading.loading");
        }
        else
        {
            return string.Empty;
        }
    }

    public override void Update()
    {
        base.Update();
        // The first Update only creates the repository and lists the assets; loading starts on the
        // next frame.
        if(repo == null)
        {
            ImmersiveModeEnabler.HideNavigationBar();
            repo = new TkdUnityRepository();
            animations = Resources.LoadAll("Animations", typeof(TextAsset));
        }
        else
        {
            float frameWorkStartTime = Time.realtimeSinceStartup;
            bool stillWorkAtFrame = true;
            // Keeps loading until SEC_PER_FRAME has passed. The time is checked after each load,
            // so at least one animation loads per frame even when a single load takes longer.
            while(stillWorkAtFrame)
            {
                // An empty Animations folder reaches this branch on the first pass.
                if(animIndex >= animations.Length)
                {
                    SetStatus(GetLoadingText() + " 100%");
                    System.GC.Collect();
                    if(session.localPlayerStats.hasPlayerFirstBoot)
                    {
                        bool isSet = SingletonObject<ServiceClient2>.Instance.SetServiceModeFromString(session.localPlayerStats.serviceClientMode);
                        // When the saved service mode cannot be applied, the player picks a region
                        // before going Home.
                        if(!isSet)
                        {
                            session.GotoState(new StateSelectRegion(new StateHome(StateHome.State.Default)), false);
                        }
                        else
                        {
                            session.GotoState(new StateHome(StateHome.State.Default), false);
                        }
                    }
                    else
                    {
                        session.GotoState(new StateFirstBoot(), false);
                    }
                    stillWorkAtFrame = false;
                }
                else
                {
                    // Integer percentage before loading the item, e.g. 50 assets at index 10 gives
                    // 1000/50 = 20%. It never shows 100 here.
                    int percent = ((animIndex*100) / animations.Length);
                    SetStatus(GetLoadingText() + " " + percent + "%");
                    var anim = (TextAsset)animations[animIndex];
                    repo.LoadAnim(anim.name);
                    animIndex++;
                    if(Time.realtimeSinceStartup - frameWorkStartTime > SEC_PER_FRAME)
                    {
                        stillWorkAtFrame = false;
                    }
                }
            }
        }
    }

    const float SEC_PER_FRAME = 0.03f;//do work for SEC_PER_FRAME seconds at each frame

    public override IList<IDependency> GetDependencies()
    {
        List<IDependency> dependencies = new List<IDependency>();
        // The inspector-set override goes to the language dependency.
        dependencies.Add(new DependencyLanguage(session, languageOverride));
        return dependencies;
    }
    #endregion
}
