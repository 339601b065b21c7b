/*
 * Shows timed fight prompts. SetPromptText picks a prompt type and a countdown length, then
 * ShowPrompt re-invokes itself once per second and writes localized text into two static strings.
 * For the zombie-mother warning it also writes the remaining seconds. Update copies those strings
 * into the two labels every frame, so any code that sets the statics also changes what is shown.
 */
using UnityEngine;

public class GameFightUiPromptTextManager : MonoBehaviour
{
	/// <summary>
	/// 提示.
	/// </summary>
	public UILabel promptText;
	
	public UILabel PromptForwordText;
	
	/// <summary>
	/// Seconds left in the current countdown; ShowPrompt decrements it once per call.
	/// </summary>
	private int _time = 0;

	private GameFightUiEmnu.PromptType _promptType;
	
	public static string vShowLable = string.Empty;
	public static string vTimeShowLable = string.Empty;
	void Start()
	{
		vTimeShowLable = string.Empty;
		vShowLable = string.Empty;
		PromptForwordText.text = string.Empty;
		promptText.text = string.Empty;
	}

	void Update()
	{
		PromptForwordText.text = vTimeShowLable;
		promptText.text = vShowLable;
	}
	public void SetPromptText(GameFightUiEmnu.PromptType vPromptType)
	{
		// Cancels a pending tick first, so a new prompt restarts the countdown instead of running
		// two chains of invokes at once.
		CancelInvoke("ShowPrompt");
		_promptType = vPromptType;
		if (_promptType == GameFightUiEmnu.PromptType.PromptType_WillAppearZombiesMother)
		{
			_time = GameFightUiEmnu.WillAppearZombiesMotherTime;
		}
		else
		{
			_time = GameFightUiEmnu.ZombiesDegultTime;
		}
		
		// Example: with _time = 3 the zombie-mother warning shows 3, 2 and 1 a second apart, and
		// the fourth call, finding 0, clears the prompt.
		ShowPrompt();
	}
	
	private void ShowPrompt()
	{
		if (_time <= 0)
		{
			CancelInvoke("ShowPrompt");
			vShowLable = string.Empty;
		}
		else
		{
			switch (_promptType)
			{
				case GameFightUiEmnu.PromptType.PromptType_WillAppearZombiesMother:

                    vTimeShowLable = _time.ToString();

                    vShowLable = LanguageManager.GetText(LanguageKey.FIGHT_INF_WILLAPPEARZOMBIESMOTHER);

				break;
			case GameFightUiEmnu.PromptType.PromptType_YouAreTheLastHuman:
                vTimeShowLable = string.Empty;

                vShowLable = LanguageManager.GetText(LanguageKey.FIGHT_INF_YOUARETHELASTHUMAN);

				break;
			case GameFightUiEmnu.PromptType.PromptType_YouAreZombies:
					vTimeShowLable = string.Empty;

                    vShowLable = LanguageManager.GetText(LanguageKey.FIGHT_INF_YOUAREZOMBIES);

				break;
			case GameFightUiEmnu.PromptType.PromptType_YouAreZombiesMother:
					vTimeShowLable = string.Empty;

                    vShowLable = LanguageManager.GetText(LanguageKey.FIGHT_INF_YOUAREZOMBIESMOTHER);

				break;
			case GameFightUiEmnu.PromptType.PromptType_ZombiesMotherAppear:
					vTimeShowLable = string.Empty;

                    vShowLable = LanguageManager.GetText(LanguageKey.FIGHT_INF_ZOMBIESMOTHERAPPEAR);
				break;

			default:
					vTimeShowLable = string.Empty;
					vShowLable = string.Empty;

				break;	
			}
			
			
			
			_time--;
			Invoke("ShowPrompt",1);
		}
	}
}
