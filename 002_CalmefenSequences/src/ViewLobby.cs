/*
 * Runs the lobby screen: a status line, back, refresh and wifi-info buttons, and a list of
 * opponent buttons cloned from a hidden template. Each clone is added to buttons, after which
 * SortButtons orders the whole list and lays it out in two staggered columns inside a scrollable
 * area. UpdateFoundSessions is meant to be called repeatedly; each call bumps a frame counter,
 * collects network-user entries whose existedFrame lags behind it, and updates the status text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ViewLobby : View
{
	/// <summary>
	/// Incremented once per UpdateFoundSessions call; an entry whose existedFrame is still at least
	/// this value is not collected for removal.
	/// </summary>
	int frame = 0;
	
	Dictionary<Guid, Opponent> opponents = new Dictionary<Guid, Opponent>();
	
	public Button buttonBack 	{ get; private set; }
	public Button buttonRefresh { get; private set; }
	public Button buttonWifiInfo { get; private set; }

	TkdGameRunner runner;
	
	tk2dTextMesh textStatus;
	
	/// <summary>
	/// x is the sideways shift for odd-indexed buttons and y the vertical step per index.
	/// </summary>
	public Vector2 offset = new Vector2(100f, -200f);
	
	List<OpponentButton> buttons;
	
	public tk2dTextMesh textDebug;
	public tk2dTextMesh textVersion;
	
	tk2dUIScrollableArea scrollableArea;
	OpponentButton buttonOpponentTemplate;
	
	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonBack			= GetElement<Button>("*/ButtonBack");
		buttonRefresh		= GetElement<Button>("*/ButtonRefresh");
        buttonWifiInfo      = GetElement<Button>("*/ButtonInfoWifi");

		buttonOpponentTemplate = GetElement<OpponentButton>("*/ButtonOpponent");
		scrollableArea = GetElement<tk2dUIScrollableArea>("*/ScrollableArea");
		
		textStatus = GetElement<tk2dTextMesh>("*/TextStatus");
		textDebug = GetElement<tk2dTextMesh>("*/TextDebug");
		textVersion = GetElement<tk2dTextMesh>("*/AnchorUpperCenter/TextVersion");

		textDebug.maxChars = 512;
		textDebug.text = string.Empty;
	}
	
	void Start()
	{
		buttonOpponentTemplate.gameObject.SetActive(false);
	}
	
	public void SetStatus(string status)
	{
		textStatus.text = status;
	}
	
	public void UpdateFoundSessions(TkdGameRunner runner)
	{
		this.runner = runner;
		
		frame++;
		
		bool removedOne = false;

		// Keys are gathered first because a Dictionary cannot be changed while a foreach is
		// enumerating it.
		var removeThese = new List<Guid>();
		foreach (var pair in opponents) {
			if ((pair.Value.existedFrame < frame) && (pair.Value.button.isNetworkUser))
			{
				removeThese.Add(pair.Key);
			}
		}
		
		foreach (var id in removeThese) {
			RemoveServerAndButtonById(id);
			removedOne = true;
		}
		
		if (removedOne)
			SortButtons();


		if (opponents.Count == 0) {
            // Only local-area (wifi or wired) reachability counts; with no opponents,
            // mobile-data-only or no connection shows the "lobby.nowifi" text.
            bool hasInternet = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
            if (hasInternet) {
                SetStatus(Globalizer.GetLocalizedPhrase("lobby.title"));
            } else {
                SetStatus(Globalizer.GetLocalizedPhrase("lobby.nowifi"));
            }
		} else
			SetStatus(Globalizer.GetLocalizedPhrase("lobby.title"));
	}
	
	Opponent CreateOpponentButton(object sessionInfo)
	{
		var button = CreateOpponentButton();
		
		button.ClickElement = OnClickedOpponent;

		return new Opponent{
			button = button
		};
	}
	
	Opponent CreateOpponentButton(string testUser)
	{
		var button = CreateOpponentButton();
		button.SetOpponent(testUser);
		
		
		return new Opponent{
			testUser = testUser,
			button = button
		};
	}
	
	void OnClickedOpponent(Button button)
	{
	}

	OpponentButton CreateOpponentButton()
	{
		if (buttons == null)
			buttons = new List<OpponentButton>();
		
		// The clone is parented next to the template so it shares its layout space, and is
		// activated because Start hides the template.
		var newOpponent = Instantiate(buttonOpponentTemplate);
		newOpponent.transform.parent = buttonOpponentTemplate.transform.parent;
		newOpponent.gameObject.SetActive(true);
		
		// Stored in whole seconds, so buttons added within the same second tie here and are
		// ordered by name in SortOpponents.
		newOpponent.addedAtTime = (int)Time.realtimeSinceStartup;
		
		buttons.Add(newOpponent);
		
		SortButtons();
		
		return newOpponent;
	}
	
	void RemoveServerAndButtonById(Guid serverId) {

	}
	
	
	void SortButtons()
	{
		// Drops entries that are null or whose objects have been destroyed before sorting and
		// layout.
		buttons = buttons.FindAll(x => ((x != null) && (x.gameObject != null)));
		buttons.Sort(SortOpponents);
		
		int i = 0;
		for (; i < buttons.Count; i++) {
			 // With offset (100, -200): index 0 sits at the template position, index 1 at (+100,
			 // -200), index 2 at (0, -400).
			 buttons[i].transform.localPosition = buttonOpponentTemplate.transform.localPosition +
				 new Vector3((i%2 == 0 ? 0 : offset.x), offset.y * i);
		}
		
		// i equals the button count here, so three buttons give a content length of 600.
		scrollableArea.ContentLength = Mathf.Abs(offset.y * i);
	}

	static int SortOpponents(OpponentButton a, OpponentButton b)
	{
		// Sorts by ManualSortValue ascending first, then by addedAtTime, then by CurrentName.
		int manualOrder = a.ManualSortValue - b.ManualSortValue;
		if (manualOrder != 0)
			return manualOrder;
		
		int order = a.addedAtTime - b.addedAtTime;
		
		if (order == 0)
			order = a.CurrentName.CompareTo(b.CurrentName);
		
		return order;
	}
	
	protected override void OnViewEnabled ()
	{
	}
	protected override void OnViewDisabled ()
	{}
}
