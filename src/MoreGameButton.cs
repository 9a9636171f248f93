/*
 * On pointer release, logs the choice and the current scene to analytics, then opens the publisher
 * page if showPublisherPage is set, or the more-games list otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using WelbeVel.Common;

public class MoreGameButton : MonoBehaviour, IPointerUpHandler
{
	public bool showPublisherPage;
	
	public void OnPointerUp(PointerEventData eventData)
	{
		OpenMoreGames(showPublisherPage);
	}
	
	public static void OpenMoreGames(bool publisherPageFlag)
	{
		GoogleAnalyticsV4.getInstance().LogEvent("OpenMoreGames  " + publisherPageFlag, Application.loadedLevelName," -- ", 0L);
		
		if (publisherPageFlag)
		{
			Singleton<MoreGamesManager>.GetInstance().GoToPublisherPage();
		}
		else
		{
			Singleton<MoreGamesManager>.GetInstance().Show();
		}
	}
}
