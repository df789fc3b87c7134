using Rewired;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Rewired.Platforms;

public partial class MenuActionTrigger : MonoBehaviour
{
	// Moving Title To Credits
	private IEnumerator TitleToCredits()
	{
		//-- set input controller state
		isEnableInput = false;
		// Title flag is cleared before the first yield so title input handling stops at once,
		// while the credits flag stays false until the camera has arrived.
		isInTitle = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		//-- Twitch Action
		yield return StartCoroutine(menuInterface.TwitchCredits());

		//-- hide title
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();

		//-- show credits
		StartCoroutine(menuInterface.FadeInCredits());
		// The camera crossfade runs alongside the title fade-out and credits fade-in; only the
		// wait below gates the next step.
		cameraAnimation.CrossFade("TitleToCredits", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_CREDITS_DURATION);

		// After the move, switch to the idle loop so the camera holds on the credits view.
		cameraAnimation.CrossFade("IdleCredits", CAMERA_CROSS_FADE_TIME);
		menuInterface.ShowHoverInCredits();
		// Hover starts on the rate-us item, so the first input in credits acts from there.
		currentHoverInstanceID = menuInterface.GetRateUsInstanceID();
		isInCredits = true;
		// Input is re-enabled last, only once the credits state and hover target are both set.
		isEnableInput = true;
	}

	// Moving Credits to Title
	private IEnumerator CreditsToTitle()
	{
		//-- set input controller state
		isEnableInput = false;
		isInCredits = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		//-- Twitch action
		yield return StartCoroutine(menuInterface.TwitchBackCredits());

		//-- hide credits
		StartCoroutine(menuInterface.FadeOutCredits());
		menuInterface.HideHoverCenter();
		// Lets the credits fade-out and hover hide begin before the camera starts moving back.
		yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);

		cameraAnimation.CrossFade("CreditsToTitle", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_CREDITS_DURATION);

		//-- show title
		cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
		// Game mode info is reset to mode 1 each time the title is re-entered.
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(true));
		// Waits for the title fade-in to finish so the hover never appears over a half-faded
		// title.
		yield return StartCoroutine(menuInterface.FadeInTitle());

		//-- show hover
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		// Hover target matches the item highlighted above, the single-player entry.
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		isInTitle = true;
		isEnableInput = true;
	}

	// Trigger when click rate us
	private IEnumerator TouchRateUs()
	{
		//-- set input controller state
		isEnableInput = false;
		// Input stays off during the twitch animation so repeated taps cannot open the link twice.
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchRateUs());

		//-- redirect to rate us
		Application.OpenURL("http://store.steampowered.com/app/368050");

		//-- continue event
		isEnableInput = true;
	}

	// Trigger when click watch us
	private IEnumerator TouchWatchUs()
	{
		//-- set input controller state
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchWatchUs());

		//-- redirect to watch us
		Application.OpenURL("http://www.youtube.com/ExampleStudioGames");

		//-- continue event
		isEnableInput = true;
	}

	// Trigger when click follow us
	private IEnumerator TouchFollowUs()
	{
		//-- set input controller state
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchFollowUs());
		
		//-- redirect to follow us
		Application.OpenURL("http://www.twitter.com/ExampleStudioGames");
		
		//-- continue event
		isEnableInput = true;
    }
	
	// Trigger when click like us
	private IEnumerator TouchLikeUs()
	{
		//-- set input controller state
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchLikeUs());
		
		//-- redirect to like us
		Application.OpenURL("http://www.facebook.com/ExampleStudioGames");
		
		//-- continue event
		isEnableInput = true;
    }
	
	// Trigger when click mail us
	private IEnumerator TouchMailUs()
	{
		//-- set input controller state
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchMailUs());
		
		//-- redirect to mail us
		Application.OpenURL("mailto:support@studio.example?subject=Almightree:%20The%20Last%20Dreamer%20v1.8");
		
		//-- continue event
		isEnableInput = true;
    }
	
	// Trigger when click developer small logo
	private IEnumerator TouchTalsazoLogoSmall()
	{
		//-- set input controller state
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchTalsazoLogoSmall());
		
		//-- redirect to developer site
		Application.OpenURL("http://www.studio.example");
		
		//-- continue event
		isEnableInput = true;
    }
	
	// Trigger when click music credit logo
	private IEnumerator TouchIxnoRexMusic()
	{
		//-- set input controller state
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		
		//-- twitch action
		yield return StartCoroutine(menuInterface.TwitchIxnoRexLogo());
		
		//-- redirect to composer site
		Application.OpenURL("http://www.composer.example/");
		
		//-- continue event
		isEnableInput = true;
    }
	
	// Access TitlePopupInterface Public Method
	public TitlePopupInterface GetInterface()
    {
        // Gives other components access to the title popup without exposing the private field.
        return titlePopupInterface;
    }
}
