/*
 * Builds a rotating news panel. When the "EndAPI:LoadNewsComplete" event fires, OnNewsLoaded
 * fetches the news items through a broadcast and word-wraps each body and subject. It stores body,
 * subject and link in three parallel lists, then shows the first entry and sends its link to the
 * "MainMenuGUI" object through UpdateLink. The previous, next and current methods move three
 * separate indexes through these lists with wraparound. The indexes stay aligned because the three
 * lists always grow together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class NewsLoader : MonoBehaviour
{
	#region Public Variables

	public GUIText m_NewsText;
	public GUIText m_NewsSubject;

	/// <summary>
	/// Parallel lists: entry i of each one belongs to the same news item.
	/// </summary>
	public ArrayList m_NewsList = new ArrayList();
	public ArrayList m_SubjectList = new ArrayList();
	public ArrayList m_LinkList = new ArrayList();

	public string m_Newslink;

	public GameObject m_MainMenu;

	#endregion

	#region  Private Variables
	/// <summary>
	/// Every index starts at 0 and moves in step with the other two.
	/// </summary>
	private int newsIdx;			// index for all type within list
	private int subjectIdx;
	private int linkIdx;
	#endregion

	#region Event Queue  

	// register for events
	private void OnEnable()
	{
		Messenger.AddListener(this.gameObject, "EndAPI:LoadNewsComplete", OnNewsLoaded);
	}

	#endregion


	#region Events Callbacks

	void OnNewsLoaded()
	{
		List<EndGamesAPIModels.NewsItem> newsItemList = null;

		// A listener fills the list through the ref parameter, and it stays null if no listener
		// answers.
		Messenger<List<EndGamesAPIModels.NewsItem>>.BroadcastToAllListeners("EndAPI:GetAllNews", ref newsItemList);
		if(null== newsItemList) newsItemList = new List<EndGamesAPIModels.NewsItem>();	// the news failed to load

		if(null!= newsItemList)		//we get some news from EndAPI, or none
		{
			if(newsItemList.Count>0)
			{	
				foreach(EndGamesAPIModels.NewsItem news in newsItemList)
				{	
					string newsString = FormatString(news.Body);
					string subjectString = FormatString(news.Subject);
					string linkString = string.Empty;

					// Items without Extra get an empty link so that all three lists keep the same
					// length.
					if(news.Extra != null)
						linkString = FormatLinkString(news.Extra);

					m_NewsList.Add(newsString);
					m_SubjectList.Add(subjectString);
					m_LinkList.Add(linkString);

				}
			}

			else // no news
			{	
				// Fallback entry, so that index 0 exists below even when no news arrived.
				string noNewsSubject = FormatString("Welcome!");
				string noNewsContent = FormatString("Check back later for the latest from Bright Harbor Studio and Blue Lantern Interactive!");
				string noNewsLink=string.Empty;

				m_NewsList.Add(noNewsContent);
				m_SubjectList.Add(noNewsSubject);
				m_LinkList.Add(noNewsLink);
			}

			m_NewsText.text = m_NewsList[0] as string;
			m_NewsSubject.text = m_SubjectList[0] as string;
			m_Newslink = m_LinkList[0] as string;

			m_MainMenu = GameObject.Find("MainMenuGUI");
			if(null!= m_MainMenu)
			{
				m_MainMenu.SendMessage("UpdateLink",m_Newslink);

			}
		}
	
	}

	#endregion

	
	/// <summary>
	/// Returns the text between the first and second '|', so "a|b|c" gives "b".
	/// </summary>
	public string FormatLinkString(string _orig)
	{		

		string[] wordsToPrint = _orig.Split('|');

		return wordsToPrint[1];
	}

	public string FormatString(string _orig)
	{
		char[] delimiters = {' '};
		string[] wordsToPrint = _orig.Split(delimiters);
		
		string result = string.Empty;
		
		int nLineCount = 0;
		
		foreach(string singleWord in wordsToPrint)
		{
			// Wraps at 26 characters, counting one leading space per word. A line at 20 keeps
			// "world" (20+5+1=26), but "worlds" starts a new line.
			if(nLineCount + singleWord.Length + 1<= 26)
			{
				result+=" "+singleWord;
				nLineCount+=singleWord.Length+1;
			}
			else
			{
				result+="\n"+singleWord;
				nLineCount = singleWord.Length;
			}
		}
	
		// Drops the first character, which is the space or newline added before the first word.
		return result.Remove(0,1);
	}

	private void AssignPreviousNews()
	{
		//idx Management
		newsIdx = (newsIdx-1)<0? m_NewsList.Count-1 :newsIdx-1;
		m_NewsText.text = m_NewsList[newsIdx] as string;
		subjectIdx = (subjectIdx-1)<0? m_SubjectList.Count-1 :subjectIdx-1;
		m_NewsSubject.text = m_SubjectList[subjectIdx] as string;
		linkIdx = (linkIdx-1)<0? m_LinkList.Count-1 :linkIdx-1;

		m_Newslink = m_LinkList[linkIdx] as string;

		m_MainMenu = GameObject.Find("MainMenuGUI");
		
		m_MainMenu.SendMessage("UpdateLink",m_Newslink);

	}

	private void AssignNextNews()
	{
		//idx Management
		newsIdx = (newsIdx+1>= m_NewsList.Count) ? 0 : (newsIdx+1);
		m_NewsText.text = m_NewsList[newsIdx] as string;
		subjectIdx = (subjectIdx+1>= m_SubjectList.Count) ? 0 : (subjectIdx+1);		
		m_NewsSubject.text = m_SubjectList[subjectIdx] as string;
		linkIdx = (linkIdx+1>= m_LinkList.Count) ? 0 : (linkIdx+1);

		m_Newslink = m_LinkList[linkIdx] as string;

		m_MainMenu = GameObject.Find("MainMenuGUI");
		
		m_MainMenu.SendMessage("UpdateLink",m_Newslink);

	}

	/// <summary>
	/// Shows the entries at the stored indexes again without moving them.
	/// </summary>
	private void AssignCurrentNews()
	{
		m_NewsText.text = m_NewsList[newsIdx] as string;
		m_NewsSubject.text = m_SubjectList[subjectIdx] as string;
		
		m_Newslink = m_LinkList[linkIdx] as string;
		
		m_MainMenu = GameObject.Find("MainMenuGUI");
		
		m_MainMenu.SendMessage("UpdateLink",m_Newslink);

	}

}
