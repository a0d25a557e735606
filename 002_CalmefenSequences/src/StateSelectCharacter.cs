/*
 * Runs the character select screen. A 3D view holds the avatar slots, and a UI view holds the slot
 * buttons, chain locks, buy buttons, page arrows and the player name, with the slots split over
 * two pages of four. Begin fills each slot from avatarIndexOrder, highlights the stored avatar and
 * wires the buttons. SelectAvatar then moves the highlight and writes the choice into
 * session.localPlayerStats. Clicking a locked avatar rattles its chain, and a store purchase
 * unlocks and selects the avatars in the bought pack. The name is edited through the touch
 * keyboard, which Update polls each frame, and GoBack saves it with the other stats.
 */
using UnityEngine;
using Hello;
using RenvaTra.Modules.StoreModules;


public class StateSelectCharacter : BaseState
{
	private const string IdleLoop = "AvatarMale01@CharacterSelect01";
	private const string ToSelectedOnce = "AvatarMale01@CharacterSelect02Kick";
	private const string SelectedIdleLoop = "AvatarMale01@CharacterSelect03";
	private const string ToIdleOnce = "AvatarMale01@CharacterSelect04";
	private const int AVATARS_PER_PAGE = 4;
	private TouchScreenKeyboard touchKeyboard;
	private ViewSelectCharacter view;
	private ViewSelectCharacter3d view3d;
	private bool goRightAtUpdate;
	/// <summary>
	/// Maps a slot to the avatar index it shows. For example, slot 1 shows index 5 and slot 4 shows
	/// index 1. Slots 0-3 form page 0 and slots 4-7 form page 1.
	/// </summary>
	private int[] avatarIndexOrder = new int[]{ 0, 5, 6, 7, 1, 2, 3, 4 };

	public StateSelectCharacter()
	{
	}

	public override void Begin()
	{
		AudioInterface.GenericAction("SetAudioEffects", "None");
		viewManager.RemoveAllActiveViews();
		view3d = viewManager.AddToActiveViews<ViewSelectCharacter3d>();
		view = viewManager.AddToActiveViews<ViewSelectCharacter>();
		view.buttonBack.Click = GoBack;
		view.buttonLeftArrow.Click = ClickedLeftArrow;
		view.buttonRightArrow.Click = ClickedRightArrow;
		SetName(session.localPlayerStats.name);

		for (int i = 0; i < view3d.avatars.Length; i++)
		{
			int avatarIndexNotId = avatarIndexOrder[i];
			view3d.avatars[i].Setup(AvatarController.GetRedAvatarIdFromIndex(avatarIndexNotId));
			// Each avatar gets a slightly different playback rate between 57 and 60+3 fps, and a
			// random start offset below, so the idle loops do not play in lockstep.
			view3d.avatars[i].FramesPerSecond = 60f + Random.Range(-3f, 3f);
			AvatarTintFade tintFade = view3d.avatars[i].GetOrAddComponent<AvatarTintFade>();
			// Slots are laid out in a row spaced by AvatarOffset. The default tint is the selected
			// tint, so FadeToDefault in SelectAvatar is what highlights an avatar.
			tintFade.defaultLocalPosition = view.AvatarOffset * i;
			tintFade.defaultColor = view.SelectedTint;

			if (session.localPlayerStats.avatar == avatarIndexNotId)
			{
				view3d.avatars[i].Play(SelectedIdleLoop, Random.Range(0f, 200f));
				tintFade.SetToDefaultTint();
				tintFade.transform.localPosition = tintFade.defaultLocalPosition + view.selectedOffset;
			}
			else
			{
				view3d.avatars[i].Play(IdleLoop, Random.Range(0f, 200f));
				tintFade.SetTint(view.DeselectedTint);
				tintFade.transform.localPosition = tintFade.defaultLocalPosition;
			}

			// A copy of i is needed because the for-loop variable is shared by every lambda and
			// would read its final value. avatarIndexNotId is declared inside the loop, so it is
			// already per iteration.
			int thisIndex = i;
			// The button passes the avatar index the slot shows, and the slot index for its chain.
			view.buttons[i].Click = () => ClickedAvatar(avatarIndexNotId, thisIndex);

			bool isLocked = IsAvatarLocked(avatarIndexNotId);
			view.characterChainAnimations[i].Setup(isLocked);
		}

		foreach (var but in view.buyButtons)
		{
			if (but != null)
			{
				var item = but.item;
				but.Click = () => ClickedBuyItem(item);

				// A buy button is shown only when the store is initialized and has no receipt for
				// its item. In that case it shows the store's localized price. Null entries in
				// buyButtons are skipped.
				bool isLocked = !session.store.HasReceipt(item);
				if (session.store.IsInitialized() && isLocked)
				{
					but.gameObject.SetActive(true);
					UnityEngine.Purchasing.ProductMetadata meta = session.store.GetMetadata(item);
					but.SetPriceTag(meta.localizedPriceString);
				}
				else
				{
					but.gameObject.SetActive(false);
				}
			}
		}

		if (view.animShowInput != null)
		{
			view.animShowInput.Stop();
			view.animShowInput.SampleStart();
		}

		view.spriteAnimationCursor.gameObject.SetActive(false);

		// A forced selection places the current avatar straight into its selected loop, without
		// the kick animation or sounds.
		SelectAvatar(session.localPlayerStats.avatar, true);

		// The screen always opens on page 0. If the stored avatar is on page 1, Update turns the
		// page once the buttons animator is active and enabled.
		view.page = 0;
		UpdateArrowButtons();
		if (!IsAvatarInCurrentPage(session.localPlayerStats.avatar))
		{
			goRightAtUpdate = true;
		}
	}

	private void UpdateArrowButtons()
	{
		// With two pages, only the arrow leading to the other page is shown.
		view.buttonLeftArrow.gameObject.SetActive(view.page == 1);
		view.buttonRightArrow.gameObject.SetActive(view.page == 0);
	}

	private bool IsAvatarLocked(int avatarIndexNotId)
	{
		// Index 0 is never locked. Every other index is locked until the store holds a receipt for
		// the avatar pack that contains it.
		if (avatarIndexNotId < 1)
		{
			return false;
		}
		return !session.store.HasReceipt(GetPurchaseableCharacter(avatarIndexNotId));
	}

	private PurchasableItem GetPurchaseableCharacter(int avatarIndexNotId)
	{
		// Returns the first avatar pack whose index list contains the given index, or null if none
		// does.
		var purchaseableCharacters = session.store.GetPurchasableItemsByType<PurchasableAvatars>();
		foreach (PurchasableItem purchaseableItem in purchaseableCharacters)
		{
			PurchasableAvatars purchasableCharacter = purchaseableItem as PurchasableAvatars;
			if (purchasableCharacter.AvatarIndexesNotIds.IndexOf(avatarIndexNotId) != -1)
			{
				return purchasableCharacter;
			}
		}
		return null;
	}

	private void ClickedBuyItem(PurchasableItem item)
	{
		if (item == null)
		{
			Debug.LogWarning("AVATAR NOT FOUND IN STORE");
			return;
		}

		Debug.Log("ClickedBuyAvatar " + item.id);

		// Input on both views stays off until OnStoreResult runs from either the success or the
		// failure callback.
		view.inputEnabled = false;
		view3d.inputEnabled = false;
		session.store.BuyProductID(item.id,
			args => OnStoreResult(true, item),
			args => OnStoreResult(false, item));
	}

	private void OnStoreResult(bool success, PurchasableItem item)
	{
		// On success, the bought item's buy buttons are hidden and every avatar in the pack has
		// its chain unlocked. Only the pack's first index is selected, because isFirst is set
		// after the first pass.
		if (success)
		{
			foreach (var but in view.buyButtons)
			{
				if (but.item == item)
				{
					but.gameObject.SetActive(false);
				}
			}
			if (item is PurchasableAvatars)
			{
				PurchasableAvatars purchasableCharacter = item as PurchasableAvatars;
				bool isFirst = false;
				foreach (int avatarIndexNotId in purchasableCharacter.AvatarIndexesNotIds)
				{
					UnlockAvatar(avatarIndexNotId);
					if (!isFirst)
					{
						isFirst = true;
						SelectAvatar(AvatarController.GetRedAvatarIdFromIndex(avatarIndexNotId));
					}
				}
			}
		}

		// Input is re-enabled whether the purchase succeeded or not.
		view.inputEnabled = true;
		view3d.inputEnabled = true;
	}

	private void ClickedAvatar(int avatarIndexNotId, int index)
	{
        if (IsAvatarLocked(avatarIndexNotId))
        {
            RattleChainAvatar(avatarIndexNotId, index);
        }
        else
        {
			SelectAvatar(AvatarController.GetRedAvatarIdFromIndex(avatarIndexNotId));
        }
	}

	private void UnlockAvatar(int avatarIndexNotId)
	{
		// The chain animations are indexed by slot, as in Begin.
		view.characterChainAnimations[avatarIndexOrder.IndexOf(avatarIndexNotId)].Unlock();
	}

	private void RattleChainAvatar(int avatarIndexNotId, int index)
	{
		// Slots 2 and 4 rattle the chain one slot earlier, so slot 4 rattles chain 3. All other
		// slots rattle their own chain.
		if (index == 2 || index == 4)
		{   
			index--;
		}

		view.characterChainAnimations[index].RattleChain();
	}

	private bool IsAvatarInCurrentPage(int avatarId)
	{
		// Ids of 4 or more are reduced by 4 before the lookup. For example, id 6 becomes 2, which
		// sits at position 5 in avatarIndexOrder and so is on page 1.
		int index = avatarId;
		if (index >= 4)
		{
			index -= 4;
		}
		int listPos = avatarIndexOrder.IndexOf(index);
		if (view.page == 0 && listPos < AVATARS_PER_PAGE)
		{
			return true;
		}
		else if (view.page == 1 && listPos >= AVATARS_PER_PAGE)
		{
			return true;
		}
		return false;
	}

	private AvatarController GetAvatarController(int avatarId)
	{
		foreach (AvatarController controller in view3d.avatars)
		{
			if (controller.AvatarId == avatarId)
			{
				return controller;
			}
		}
		return null;
	}

	private void SelectAvatar(int avatarId, bool forceSelection = false)
	{
		// Reselecting the current avatar does nothing unless forced.
		if (session.localPlayerStats.avatar == avatarId && !forceSelection)
		{
			return;
		}

		AvatarController prevAvatar = GetAvatarController(session.localPlayerStats.avatar);
		// The previous avatar is only lowered when it is not already idling. It fades to the
		// deselected tint, plays the return-to-idle sequence, loops IdleLoop when that sequence
		// completes, and moves back to its base position.
		if (prevAvatar != null && prevAvatar.AnimationName != IdleLoop)
		{
			AvatarTintFade tintFade = prevAvatar.GetComponent<AvatarTintFade>();
			tintFade.FadeTo(view.DeselectedTint, view.TintDuration);
			prevAvatar.PlaySequenceOnce(ToIdleOnce).SequenceCompleted = () => prevAvatar.Play(IdleLoop, 0f);
			tintFade.ToLocalPosition(tintFade.defaultLocalPosition, view.MoveDuration);
		}

		// The choice is stored in the stats before the new avatar's controller is looked up.
		// GetAvatarController returns null when no slot carries that id, and the visuals are then
		// skipped.
		session.localPlayerStats.avatar = avatarId;
		AvatarController avatar = GetAvatarController(avatarId);
		if (avatar != null)
		{
			AvatarTintFade tintFade = avatar.GetComponent<AvatarTintFade>();
			tintFade.FadeToDefault(view.TintDuration);
			if (!forceSelection)
			{
                // Random.Range(1, 5) on ints gives 1 to 4, so one of four kick variants plays,
                // such as "…Kick3". The selected loop follows when the kick completes.
                avatar.PlaySequenceOnce(ToSelectedOnce + Random.Range(1, 5)).SequenceCompleted = () => avatar.Play(SelectedIdleLoop, 0f);
			}
			else
			{
				avatar.Play(SelectedIdleLoop, 0f);
			}
			tintFade.ToLocalPosition(tintFade.defaultLocalPosition + view.selectedOffset, view.MoveDuration);
		}

		if (!forceSelection)
		{
			// Voice and sound play only for a selection made by the user, not the forced one from
			// Begin.
			AudioInterface.GenericAction("SetVoice", 0, OpponentDefinition.GetPlayerVoiceFromAvatarID(avatarId));
			AudioInterface.PlaySound("FX", "fx_Swing");
			AudioInterface.PlayDefinedSound("VO", "PlayVoice", 0, "vo_{0}Kick");
		}
	}

	public override void End()
	{
		// Detaches the back and avatar button handlers so the view no longer calls into this state
		// after it ends.
		ViewSelectCharacter viewSelectCharacter = viewManager.GetView<ViewSelectCharacter>();
		viewSelectCharacter.buttonBack.Click = null;
		for (int i = 0; i < viewSelectCharacter.buttons.Length; i++)
		{
			viewSelectCharacter.buttons[i].Click = null;
		}
	}

	private void ClickedLeftArrow()
	{
		view.page = 0;
		// The same "Left" flag is set on both animators so the UI buttons and the 3D avatars slide
		// together.
		view.buttonsAnimator.SetBool("Left", true);
		view3d.avatarsAnimator.SetBool("Left", true);
		UpdateArrowButtons();
	}

	private void ClickedRightArrow()
	{
		view.page = 1;
		view.buttonsAnimator.SetBool("Left", false);
		view3d.avatarsAnimator.SetBool("Left", false);
		UpdateArrowButtons();
	}

	private void ClickedChangeName()
	{
		if (touchKeyboard == null)
		{
			AudioInterface.PlaySound("gui_Button");
			// The native input field is hidden, so the typed text appears only in the view's name
			// label, which handleTouchKeyboardInput refreshes. The keyboard opens with the current
			// name and uses the localized default name as its placeholder.
			TouchScreenKeyboard.hideInput = true;
            touchKeyboard = TouchScreenKeyboard.Open(session.localPlayerStats.name, TouchScreenKeyboardType.ASCIICapable, false, false, false, false, Globalizer.GetLocalizedPhrase("playername.default"));
			if (view.animShowInput != null)
			{
				// The text cursor is shown only when the show-input animation finishes.
				view.animShowInput.Play(() => view.spriteAnimationCursor.gameObject.SetActive(true));
			}
		}
	}

	private string CleanInputName(string name)
	{
		// Both an empty input and an input left empty by filtering fall back to the localized
		// default name. For example, "123" filters to "" and becomes the default.
		if (string.IsNullOrEmpty(name))
		{
			return Globalizer.GetLocalizedPhrase("playername.default");
		}
		string filteredName = TrimInputLengthAndChars(name);
		if (string.IsNullOrEmpty(filteredName))
		{
			return Globalizer.GetLocalizedPhrase("playername.default");
		}

		return filteredName;
	}

	private static string TrimInputLengthAndChars(string name)
	{
		// For example, "J0hn!" becomes "Jhn", and "Christopher" is cut to its first 8 letters,
		// "Christop".
		string filteredName = System.Text.RegularExpressions.Regex.Replace(name, "[^a-zA-Z]", string.Empty);  // allow only [a-zA-Z]
		if (filteredName.Length > 8)
		{  // trim name or it overlaps text stuff
			filteredName = filteredName.Substring(0, 8);
		}
		return filteredName;
	}

	public override void Update()
	{
		// While the keyboard is open, Escape is handled by handleTouchKeyboardInput rather than
		// GoBack. GoBack is also held off while the hide-input animation plays.
		if (touchKeyboard != null)
		{
			handleTouchKeyboardInput();
		}
		else if (Input.GetKeyUp(KeyCode.Escape) && !view.animHideInput.isPlaying)
		{
			GoBack();
		}

		if (Input.GetKeyUp(KeyCode.Space))
		{
			// Space sets a random name from this fixed list. It is not saved until GoBack.
			string[] names = "Anna,Catrin,Sara,Mike,John,Lee,Kim,Bob,Steve,Chris".Split(',');
			string name = names.Random();
			session.localPlayerStats.name = name;
			SetName(session.localPlayerStats.name);
		}

		// Turns the page only once the animator can take the change, and does so just once.
		if (goRightAtUpdate && view.buttonsAnimator.isActiveAndEnabled)
		{
			goRightAtUpdate = false;
			ClickedRightArrow();
		}
	}

	private void handleTouchKeyboardInput()
	{
		bool isDone;
		// Escape finishes editing just as the keyboard's done flag does.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			isDone = true;
		}
		else
		{
			isDone = touchKeyboard.done;
		}

		// On cancel, the label is restored to the stored name and the typed text is dropped.
		if (touchKeyboard.wasCanceled)
		{
			SetName(session.localPlayerStats.name);
			touchKeyboard = null;
		}
		else if (isDone)
		{
			if (view.animHideInput != null)
			{
				view.animHideInput.Play();
				view.spriteAnimationCursor.gameObject.SetActive(false);
			}
			// Only a finished edit is stored, after CleanInputName filters it.
			session.localPlayerStats.name = CleanInputName(touchKeyboard.text);
			SetName(session.localPlayerStats.name);
			touchKeyboard = null;
			
			// hideNavigationBar at end, not at beginning
			ImmersiveModeEnabler.HideNavigationBar();
		}
		else
		{
			// While typing, the label shows the filtered text. If filtering changed the text, the
			// keyboard text is reset to match it. For example, typing "Ann4" shows "Ann" and sets
			// the keyboard back to "Ann".
			string text = touchKeyboard.text ?? string.Empty;

			SetName(TrimInputLengthAndChars(text));
			if (view.textPlayerName.text != text)
			{  // update touchKeyboard.text if name was rejected
				touchKeyboard.text = view.textPlayerName.text;
			}
		}
	}

	private void SetName(string text)
	{
		view.textPlayerName.text = text;
		view.textPlayerName.Commit();
		// The cursor is placed 30 units right of the label's rendered right edge, so it follows
		// the end of the name.
		float textMaxX = view.textPlayerName.GetComponent<Renderer>().bounds.max.x;
		Vector3 cursorPos = view.spriteAnimationCursor.transform.position;
		cursorPos.x = textMaxX + 30;  // margin
		view.spriteAnimationCursor.transform.position = cursorPos;
	}

	public override void GoBack()
	{
		Debug.Log("SelectCharacter GoBack");
		if (touchKeyboard != null)
		{
			// Deactivating the keyboard leaves the screen open.
			touchKeyboard.active = false;

			// its handled by handleTouchKeyboardInput() as cancel
		}
		else
		{
			// Stats, including name and avatar, are saved only on leaving the screen.
			session.localPlayerStats.Save();

			AudioInterface.PlaySound("gui_Button");
			session.GotoState(new StateHome(StateHome.State.Default), true);
		}
	}

	public override System.Collections.Generic.IList<Hello.Dependency.IDependency> GetDependencies()
	{
		System.Collections.Generic.List<Hello.Dependency.IDependency> list = new System.Collections.Generic.List<Hello.Dependency.IDependency>();
		list.Add(new DependencyViewManager(session));
		return list;
	}
}
