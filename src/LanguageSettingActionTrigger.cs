/*
 * Runs a language-picker screen: the pointer or directional controls move a highlight across
 * twelve language entries, and a click or confirm press picks one, stores it in the player state
 * and loads the next scene. Awake sizes the camera and builds the interface object. Start launches
 * a delayed coroutine that puts the highlight on English and only then turns input on. While input
 * is on, Update calls HandleInput every frame, which maps raycast hits and button presses to
 * entries by comparing collider instance IDs supplied by the interface object. A pick runs
 * TouchLanguage, which turns input off, plays that entry's animation, records the language and
 * hands over to NextScene to save and change scene.
 */
using UnityEngine;
using System.Collections;

public class LanguageSettingActionTrigger : MonoBehaviour
{
	/// <summary>
	/// Seconds TriggerEvent waits after Start before the highlight appears and input is accepted;
	/// raising it lengthens the time during which Update ignores all input.
	/// </summary>
	private const float WAIT_DURATION = 1f;

	/// <summary>
	/// Built in Awake. It owns the language entries, their collider instance IDs, and the hover and
	/// twitch animations that every other method here calls into.
	/// </summary>
	private LanguageSettingInterface languageSettingInterface;

	/// <summary>
	/// Kept as fields and overwritten on each HandleInput call; they carry nothing from one frame
	/// to the next.
	/// </summary>
	private Ray touchRay;
	private RaycastHit touchHit;
	/// <summary>
	/// Instance ID of the collider of the entry that holds the highlight. TriggerEvent sets it to
	/// English, pointer hover and directional moves replace it, and confirm reads it to decide what
	/// to pick. Every assignment in this class sets it to one of the interface's twelve IDs.
	/// </summary>
	private int currentLanguageInstanceID;

	/// <summary>
	/// Gate for Update. It is false until TriggerEvent finishes its wait and false again as soon as
	/// TouchLanguage begins. This class never sets it back to true, so once a language is picked
	/// the screen takes no more input.
	/// </summary>
	private bool isEnableInput;

	public void Awake ()
	{
		// Camera settings are applied before the interface is built.
		SceneSetup();

		// The cursor is shown for pointer picking here; TouchLanguage hides it again once a
		// language is chosen.
		Cursor.visible = true;
		// For an orthographic camera, the size is half the visible height in world units, so half
		// the screen height maps one unit to one pixel. On a screen 1080 pixels tall the size is
		// 540 and the view spans 1080 units vertically.
		Camera.main.orthographicSize = Screen.height * 0.5f;
		// Created in Awake, not Start, so it exists before the TriggerEvent coroutine and
		// HandleInput ask it for instance IDs.
		languageSettingInterface = new LanguageSettingInterface();
		languageSettingInterface.CreateInterface();
	}

	private void SceneSetup ()
	{
		// Forces the main camera onto the vertex-lit rendering path for this scene.
		Camera.main.renderingPath = RenderingPath.VertexLit;
	}

	public void Start ()
	{
		// Input stays off until this coroutine finishes its wait, so HandleInput cannot run before
		// the highlight has been placed.
		StartCoroutine(TriggerEvent());
	}

	public void OnApplicationPause (bool isPause)
	{
		if (!isPause)
		{
		}
	}

	public void Update ()
	{
		// HandleInput runs only while the gate is open. During the opening wait and after a pick,
		// clicks and button presses are dropped, not queued.
		if (isEnableInput)
		{
			HandleInput();
		}
	}

	/// <summary>
	/// Handles pointer input first and controller or keyboard input second, in the same frame. The
	/// pointer part needs the ray to hit a collider and the control part does not, so directional
	/// moves and confirm still work while the pointer is over empty space.
	/// </summary>
	private void HandleInput ()
	{
		// Builds a ray through the main camera from the pointer's current position in screen
		// pixels.
		touchRay = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

		// Only colliders within 10 world units along the ray count as hits; an entry placed
		// farther from the camera than that will not react to the pointer.
		if (Physics.Raycast(touchRay, out touchHit, 10f))
		{
			// A click on an entry picks it at once through TouchLanguage, without first changing
			// currentLanguageInstanceID, because TouchLanguage starts the hover move itself. A
			// click on a collider that matches no entry does nothing.
			if (Input.GetMouseButtonDown(0))
			{
				// Each branch compares the hit collider's instance ID with one entry's ID from the
				// interface; the first branch that matches is the one taken.
				if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetEnglishInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.ENGLISH));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetGermanInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.GERMAN));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetDutchInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.DUTCH));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetFrenchInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.FRENCH));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetItalianInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.ITALIAN));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetSpanishInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.SPANISH));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetBrazilianPortugueseInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.BRAZILIAN_PORTUGUESE));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetRussianInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.RUSSIAN));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetJapaneseInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.JAPANESE));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetKoreanInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.KOREAN));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetSimplifiedChineseInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.SIMPLIFIED_CHINESE));
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetTraditionalChineseInstanceID())
				{
					StartCoroutine(TouchLanguage(Language.TRADITIONAL_CHINESE));
				}
			}
			else if (MouseHelper.Instance.IsMouseMove())
			{
				// The highlight follows the pointer only when the pointer has moved and the entry
				// it hits is not already highlighted, so the move animation starts once on
				// entering an entry, not on every frame of movement over it. For example, sliding
				// across English and then onto French starts one move to English and then one to
				// French.
				if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetEnglishInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetEnglishInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetEnglishInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetEnglishInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetFrenchInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetFrenchInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetFrenchInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetFrenchInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetGermanInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetGermanInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetGermanInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetGermanInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetDutchInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetDutchInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetDutchInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetDutchInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetItalianInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetItalianInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetItalianInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetItalianInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetRussianInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetRussianInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetRussianInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetRussianInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetSpanishInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetSpanishInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSpanishInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetSpanishInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetBrazilianPortugueseInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetBrazilianPortugueseInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetBrazilianPortugueseInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetBrazilianPortugueseInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetKoreanInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetKoreanInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetKoreanInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetKoreanInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetJapaneseInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetJapaneseInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetJapaneseInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetJapaneseInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetSimplifiedChineseInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetSimplifiedChineseInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSimplifiedChineseInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetSimplifiedChineseInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetTraditionalChineseInstanceID() && currentLanguageInstanceID != languageSettingInterface.GetTraditionalChineseInstanceID())
				{
					StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetTraditionalChineseInstanceID()));
					currentLanguageInstanceID = languageSettingInterface.GetTraditionalChineseInstanceID();
				}
			}
		}

		// The control branches form one else-if chain, so at most one of confirm, up, right, down
		// and left is acted on per frame, checked in that order. The argument 0 is passed to every
		// ControlsManager query.
		if (ControlsManager.Instance.GetConfirmButtonDown(0))
		{
			// Confirm picks whichever entry holds the highlight. It relies on TriggerEvent having
			// set currentLanguageInstanceID before the gate opened.
			if (currentLanguageInstanceID == languageSettingInterface.GetEnglishInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.ENGLISH));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetGermanInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.GERMAN));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetDutchInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.DUTCH));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetFrenchInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.FRENCH));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetItalianInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.ITALIAN));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSpanishInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.SPANISH));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetBrazilianPortugueseInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.BRAZILIAN_PORTUGUESE));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetRussianInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.RUSSIAN));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetJapaneseInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.JAPANESE));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetKoreanInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.KOREAN));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSimplifiedChineseInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.SIMPLIFIED_CHINESE));
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetTraditionalChineseInstanceID())
			{
				StartCoroutine(TouchLanguage(Language.TRADITIONAL_CHINESE));
			}
		}
		else if (ControlsManager.Instance.GetUpButtonDown(0))
		{
			// Directional moves treat the entries as three rows of four: English, German, Dutch,
			// French; Italian, Spanish, Brazilian Portuguese, Russian; Japanese, Korean,
			// Simplified Chinese, Traditional Chinese. Up moves one row toward the first in the
			// same column, for example Spanish to German. The top row has no case, so there the
			// highlight stays put.
			if (currentLanguageInstanceID == languageSettingInterface.GetItalianInstanceID())
			{
				// The move coroutine is started and not awaited, so a press on the next frame can
				// start another move while this one may still be running.
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetEnglishInstanceID()));
				// The animation and this field are updated together in every branch. Changing one
				// without the other would let confirm pick a different entry from the one shown
				// highlighted.
				currentLanguageInstanceID = languageSettingInterface.GetEnglishInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSpanishInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetGermanInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetGermanInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetBrazilianPortugueseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetDutchInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetDutchInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetRussianInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetFrenchInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetFrenchInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetJapaneseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetItalianInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetItalianInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetKoreanInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSpanishInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSpanishInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSimplifiedChineseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetBrazilianPortugueseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetBrazilianPortugueseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetTraditionalChineseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetRussianInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetRussianInstanceID();
			}
		}
		else if (ControlsManager.Instance.GetRightButtonDown(0))
		{
			// Right steps one entry along the row. French, Russian and Traditional Chinese end
			// their rows and have no case, so the highlight does not wrap onto the next row.
			if (currentLanguageInstanceID == languageSettingInterface.GetEnglishInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetGermanInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetGermanInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetGermanInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetDutchInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetDutchInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetDutchInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetFrenchInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetFrenchInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetItalianInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSpanishInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSpanishInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSpanishInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetBrazilianPortugueseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetBrazilianPortugueseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetBrazilianPortugueseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetRussianInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetRussianInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetJapaneseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetKoreanInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetKoreanInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetKoreanInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSimplifiedChineseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSimplifiedChineseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSimplifiedChineseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetTraditionalChineseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetTraditionalChineseInstanceID();
			}
		}
		else if (ControlsManager.Instance.GetDownButtonDown(0))
		{
			// Down moves one row toward the third in the same column; for example, Dutch goes to
			// Brazilian Portuguese, then to Simplified Chinese. The bottom row has no case.
			if (currentLanguageInstanceID == languageSettingInterface.GetEnglishInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetItalianInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetItalianInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetGermanInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSpanishInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSpanishInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetDutchInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetBrazilianPortugueseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetBrazilianPortugueseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetFrenchInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetRussianInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetRussianInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetItalianInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetJapaneseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetJapaneseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSpanishInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetKoreanInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetKoreanInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetBrazilianPortugueseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSimplifiedChineseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSimplifiedChineseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetRussianInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetTraditionalChineseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetTraditionalChineseInstanceID();
			}
		}
		else if (ControlsManager.Instance.GetLeftButtonDown(0))
		{
			// Left mirrors Right. English, Italian and Japanese start their rows and have no case,
			// so the highlight stays on them.
			if (currentLanguageInstanceID == languageSettingInterface.GetGermanInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetEnglishInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetEnglishInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetDutchInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetGermanInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetGermanInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetFrenchInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetDutchInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetDutchInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSpanishInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetItalianInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetItalianInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetBrazilianPortugueseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSpanishInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSpanishInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetRussianInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetBrazilianPortugueseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetBrazilianPortugueseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetKoreanInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetJapaneseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetJapaneseInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetSimplifiedChineseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetKoreanInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetKoreanInstanceID();
			}
			else if (currentLanguageInstanceID == languageSettingInterface.GetTraditionalChineseInstanceID())
			{
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSimplifiedChineseInstanceID()));
				currentLanguageInstanceID = languageSettingInterface.GetSimplifiedChineseInstanceID();
			}
		}
	}

	/// <summary>
	/// Started once from Start. After the wait it puts the highlight on English, shows it, and only
	/// then opens the input gate, so the first frame of input already has a current entry for
	/// confirm and the directional moves.
	/// </summary>
	IEnumerator TriggerEvent ()
	{
		yield return new WaitForSeconds(WAIT_DURATION);

		// Set before the hover is shown, so the field and the visible highlight agree from the
		// start.
		currentLanguageInstanceID = languageSettingInterface.GetEnglishInstanceID();
		languageSettingInterface.ShowHoverInLanguage();

		isEnableInput = true;
	}

	/// <summary>
	/// Carries out the pick of one language, whether it came from a click or from confirm. It
	/// closes the input gate first, so no other pick or move can start in later frames while the
	/// animation plays.
	/// </summary>
	IEnumerator TouchLanguage (Language language)
	{
		isEnableInput = false;

		// Plays the tap sound at the camera's local position before any animation starts.
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

		switch (language)
		{
			case Language.ENGLISH :
				// The hover move is started without waiting and runs alongside the twitch. This
				// coroutine waits only for the twitch to finish before it stores the language.
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetEnglishInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchEnglish());

				break;
			case Language.GERMAN :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetGermanInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchGerman());

				break;
			case Language.DUTCH :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetDutchInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchDutch());

				break;
			case Language.FRENCH :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetFrenchInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchFrench());

				break;
			case Language.ITALIAN :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetItalianInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchItalian());

				break;
			case Language.SPANISH :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSpanishInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchSpanish());

				break;
			case Language.BRAZILIAN_PORTUGUESE :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetBrazilianPortugueseInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchBrazilianPortuguese());

				break;
			case Language.RUSSIAN :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetRussianInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchRussian());

				break;
			case Language.JAPANESE :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetJapaneseInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchJapanese());

				break;
			case Language.KOREAN :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetKoreanInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchKorean());

				break;
			case Language.SIMPLIFIED_CHINESE :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetSimplifiedChineseInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchSimplifiedChinese());

				break;
			case Language.TRADITIONAL_CHINESE :
				StartCoroutine(languageSettingInterface.MoveHoverInLanguage(languageSettingInterface.GetTraditionalChineseInstanceID()));

				yield return StartCoroutine(languageSettingInterface.TwitchTraditionalChinese());

				break;
			// A value with no case plays no animation but is still stored and still leads to the
			// scene change below.
			default :
				break;
		}

		// Stored only after the animation has finished. The cursor, shown since Awake, is then
		// hidden before the scene changes.
		PlayerState.Instance.language = language;
		Cursor.visible = false;

		NextScene();
	}

	/// <summary>
	/// Writes the language to storage through PlayerState unless the debug player-state flag is
	/// set; in that case the choice stays only in PlayerState.Instance. It then asks Transition to
	/// load the scene named "Cover".
	/// </summary>
	private void NextScene ()
	{
		if (!GameState.Instance.isDebugPlayerState)
		{
			PlayerState.Instance.SaveLanguageData();
		}

		// The scene load is requested only after the save call has returned.
		Transition.Instance.FadeLoad("Cover", 0.75f, 0.75f, 0f);
	}
}
