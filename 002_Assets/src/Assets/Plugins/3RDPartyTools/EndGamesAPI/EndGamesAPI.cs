/*
 * Fetches game options, news and a user account record from a remote HTTP API, keeps them in
 * memory and answers other objects through Messenger events, mostly by writing results into the
 * ref arguments the broadcaster passes. Setting the API host, in Start or through the SetApiHost
 * message, runs Init, which starts the first loads, sets a test account ID in test mode and
 * schedules periodic saves of user options. Each load is a coroutine guarded by m_IsLoading: it
 * goes through ApiGet or ApiPost and DoWebRequest, deserializes the JSON reply and ends in
 * LoadFinished, which broadcasts completion events and, once the last pending preload type is
 * done, PreloadComplete. Cached GET replies are stored under a PlayerPrefs key and reused within
 * m_CacheMaxSeconds or when no web reply arrives. User options form a tree keyed by option ID, are
 * linked to the option definitions, and are marked Dirty when changed so that only changed entries
 * are posted.
 */
using UnityEngine;
using JsonFx.Json;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Handles all of the API logic and provides simple interface for interaction
/// </summary>
public class EndGamesAPI : MonoBehaviour
{

    /// <summary>
    /// NONE never loads that data type. PRELOAD loads it during Init and holds back PreloadComplete
    /// until it finishes. LAZYLOAD also loads it during Init, but does not delay PreloadComplete.
    /// </summary>
    public enum LoadStyle
    {
        NONE,
        PRELOAD,
        LAZYLOAD
    }

    /// <summary>
    /// Tags each kind of request in m_HasLoaded, m_Preloading and m_IsLoading. SAVE_USER_OPTIONS is
    /// only used in m_IsLoading, to keep saves from overlapping.
    /// </summary>
    public enum LoadType
    {
        OPTIONS,
        NEWS,
        USER_INFO,
        USER_OPTIONS,
        SAVE_USER_OPTIONS
    }

    /// <summary>
    /// ApiGet and ApiPost append the request function (such as "options" or "account/saveoptions")
    /// straight onto this string, so it has to end with a slash.
    /// </summary>
    public string m_ApiUrl = "http://api.gameservice.example/";
    /// <summary>
    /// Start uses this instead of m_ApiUrl when PlatformExtraInfo.IsTestMode() returns true.
    /// </summary>
    public string m_DevApiUrl = "http://apid.gameservice.example/";
    /// <summary>
    /// Sent as plain text at the front of the auth query parameter, and also prefixed to the
    /// message that AddAuthParam signs.
    /// </summary>
    public string m_ApiKey = string.Empty;
    /// <summary>
    /// Used only as the HMAC key in AddAuthParam. It is never added to a request.
    /// </summary>
    public string m_SecretKey = string.Empty;
    public LoadStyle m_OptionsLoading;
    public LoadStyle m_NewsLoading;
    public bool m_CacheNews;
    /// <summary>
    /// The cache flags become EndApiRequest.UseCache. A cached request skips the web while its URL
    /// is still fresh, and its reply is stored for later fallback reads.
    /// </summary>
    public bool m_CacheOptions = true;
    /// <summary>
    /// Compared against Time.realtimeSinceStartup minus the per-URL timestamps in m_LastUpdates.
    /// For example, with 3600, options fetched 100 seconds ago are served from the stored reply.
    /// </summary>
    public float m_CacheMaxSeconds = 3600;
    /// <summary>
    /// Applies to each attempt in DoWebRequest. Completion is polled every half second, so the real
    /// wait can run up to about 0.5 s past this value.
    /// </summary>
    public float m_WebTimeoutSeconds = 30;
    /// <summary>
    /// Counts the first attempt as well, so 3 means one request plus at most two retries.
    /// </summary>
    public int m_WebTries = 3;
    /// <summary>
    /// Used as the account ID by Init only in test mode. A value of 0 or less makes the account and
    /// remote option requests end without contacting the server.
    /// </summary>
    public int m_TestEndAccountID = 0;
    public bool m_SaveUserOptionsLocally;
    public bool m_SaveUserOptionsRemotely;
    /// <summary>
    /// Used by InvokeRepeating both as the delay before the first save and as the gap between later
    /// saves.
    /// </summary>
    public float m_SaveUserOptionsInterval = 10f;
    /// <summary>
    /// In the web player with this set, Start leaves the host unset. Nothing loads until a
    /// SetApiHost message arrives.
    /// </summary>
    public bool m_WaitForExternalSettings;

    /// <summary>
    /// Types that have finished at least once, whether they succeeded or failed, because
    /// LoadFinished adds the type in both cases. Refresh only reloads types found here.
    /// </summary>
    List<LoadType> m_HasLoaded = new List<LoadType>();
    /// <summary>
    /// Preload types still outstanding. PreloadComplete fires when LoadFinished empties this list.
    /// </summary>
    List<LoadType> m_Preloading = new List<LoadType>();
    /// <summary>
    /// Types with a request in flight. The load and save coroutines do nothing if their type is
    /// already listed, so repeated calls don't stack requests.
    /// </summary>
    List<LoadType> m_IsLoading = new List<LoadType>();

    static EndGamesAPI s_Instance;
    bool m_Enabled;
    string m_Url;
    /// <summary>
    /// Option definitions keyed by OptionID, holding both parents and children in one flat map. It
    /// is replaced completely on every options load.
    /// </summary>
    Dictionary<int, EndGamesAPIModels.Option> m_Options;
    /// <summary>
    /// Top-level user options keyed by OptionID. A child's entry lives in its parent's Children
    /// map. These entries survive option reloads, so progress isn't lost.
    /// </summary>
    Dictionary<int, EndGamesAPIModels.UserOption> m_UserOptions;
    List<EndGamesAPIModels.NewsItem> m_News;
    /// <summary>
    /// The key is the URL without its query string. The value is the realtimeSinceStartup of the
    /// last non-empty web reply for that URL.
    /// </summary>
    Dictionary<string, float> m_LastUpdates = new Dictionary<string, float>();
    /// <summary>
    /// Starts as an empty record. Every account request first checks that EndAccountID is greater
    /// than zero.
    /// </summary>
    EndGamesAPIModels.UserRecord m_UserInfo = new EndGamesAPIModels.UserRecord();

    void Awake() {
        // The first instance is kept across scene loads as the singleton. Any later copy refreshes
        // that instance and is destroyed straight away, before its own OnEnable could register a
        // second set of listeners.
        if (!s_Instance) {
            DontDestroyOnLoad(this.gameObject);
            s_Instance = this;
        }
        else {
            s_Instance.Refresh();   // the scene's news and options listeners hear from the one that stays
            DestroyImmediate(this.gameObject);
        }
    }

    // Use this for initialization
    void Start () {
        // The host must be set before any loading, because OnSetApiHost is what calls Init.
        if(!Application.isWebPlayer || !m_WaitForExternalSettings)
        {
            string url = PlatformExtraInfo.IsTestMode() ? m_DevApiUrl : m_ApiUrl;
            OnSetApiHost(ref url);
        }
    }

    void OnApplicationPause(bool paused) {
        // On resume, reloads options and news that were already loaded once. Cache timers still
        // apply, so data is fetched again only if it is stale or uncached.
        if (!paused) {
            Refresh();   
        }
    }

    void OnEnable() {
        // m_Enabled keeps the listeners from being registered twice when the component is disabled
        // and enabled again.
        if (!m_Enabled) {
            // Handlers that return data (the On* getters) hand their results back by assigning to
            // the ref arguments of the broadcast.
            Messenger<bool>.AddListener(this.gameObject, "EndAPI:Refresh", OnRefresh);
            Messenger<long>.AddListener(this.gameObject, "EndAPI:SetAccountID", SetAccountID);
            Messenger<EndGamesAPIModels.UserRecord>.AddListener(this.gameObject, "EndAPI:GetUserInfo", OnGetUserInfo);
            Messenger<int, EndGamesAPIModels.Option>.AddListener(this.gameObject, "EndAPI:GetOption", OnGetOption);
            Messenger<string, Dictionary<int, EndGamesAPIModels.Option>>.AddListener(this.gameObject, "EndAPI:GetOptionsByType", OnGetOptionsByType);
            Messenger<Dictionary<int, EndGamesAPIModels.Option>>.AddListener(this.gameObject, "EndAPI:GetAllOptions", OnGetAllOptions);
            Messenger<int, int, float>.AddListener(this.gameObject, "EndAPI:SetOption", OnSetOption);
            Messenger<int, bool>.AddListener(this.gameObject, "EndAPI:HasOption", OnHasOption);
            Messenger<Dictionary<int, EndGamesAPIModels.UserOption>>.AddListener(this.gameObject, "EndAPI:GetUserOptions", OnGetUserOptions);
            Messenger.AddListener(this.gameObject, "EndAPI:SaveUserOptions", SaveUserOptions);
            Messenger<int, EndGamesAPIModels.NewsItem>.AddListener(this.gameObject, "EndAPI:GetNews", OnGetNews);
            Messenger<List<EndGamesAPIModels.NewsItem>>.AddListener(this.gameObject, "EndAPI:GetAllNews", OnGetAllNews);
            Messenger<string>.AddListener(this.gameObject, "EndAPI:SetApiHost", OnSetApiHost);
            m_Enabled = true;
        }
        // Before the first loads finish, m_HasLoaded is empty, so this refresh does nothing.
        Refresh();
    }
    void OnDisable() {
        // Removes exactly the set registered in OnEnable. The two lists have to be kept in step
        // when messages are added.
        if (m_Enabled)
        {
            Messenger<bool>.RemoveListener(this.gameObject, "EndAPI:Refresh", OnRefresh);
            Messenger<long>.RemoveListener(this.gameObject, "EndAPI:SetAccountID", SetAccountID);
            Messenger<EndGamesAPIModels.UserRecord>.RemoveListener(this.gameObject, "EndAPI:GetUserInfo", OnGetUserInfo);
            Messenger<int, EndGamesAPIModels.Option>.RemoveListener(this.gameObject, "EndAPI:GetOption", OnGetOption);
            Messenger<string, Dictionary<int, EndGamesAPIModels.Option>>.RemoveListener(this.gameObject, "EndAPI:GetOptionsByType", OnGetOptionsByType);
            Messenger<Dictionary<int, EndGamesAPIModels.Option>>.RemoveListener(this.gameObject, "EndAPI:GetAllOptions", OnGetAllOptions);
            Messenger<int, int, float>.RemoveListener(this.gameObject, "EndAPI:SetOption", OnSetOption);
            Messenger<int, bool>.RemoveListener(this.gameObject, "EndAPI:HasOption", OnHasOption);
            Messenger<Dictionary<int, EndGamesAPIModels.UserOption>>.RemoveListener(this.gameObject, "EndAPI:GetUserOptions", OnGetUserOptions);
            Messenger.RemoveListener(this.gameObject, "EndAPI:SaveUserOptions", SaveUserOptions);
            Messenger<int, EndGamesAPIModels.NewsItem>.RemoveListener(this.gameObject, "EndAPI:GetNews", OnGetNews);
            Messenger<List<EndGamesAPIModels.NewsItem>>.RemoveListener(this.gameObject, "EndAPI:GetAllNews", OnGetAllNews);
            Messenger<string>.RemoveListener(this.gameObject, "EndAPI:SetApiHost", OnSetApiHost);
            m_Enabled = false;
        }
    }

    /// <summary>
    /// Runs every time a host is set, not only once.
    /// </summary>
    private void Init() {
        //load py preloading
        Preload();

        //if test mode, set a id number
        if(PlatformExtraInfo.IsTestMode())
        {
            // Copied into a long because SetAccountID has the ref long signature that the
            // Messenger handler needs.
            long accountID = m_TestEndAccountID;
            SetAccountID(ref accountID);
        }

        //save every ? seconds
        if (m_SaveUserOptionsRemotely || m_SaveUserOptionsLocally)
        {
            // Calls the public SaveUserOptions by name, which starts a new SaveUserOptionsAsync
            // coroutine each time.
            InvokeRepeating("SaveUserOptions", m_SaveUserOptionsInterval, m_SaveUserOptionsInterval);
        }
    }

    /// <summary>
    /// This function forces the options and news to be downloaded again
    /// </summary>
    /// <param name="forceWebLoad">If true, clears the cache timers so the data is fetched from the web again</param>
    private void Refresh(bool forceWebLoad) {
        // Goes through OnRefresh because that is the ref signature registered for the
        // "EndAPI:Refresh" message.
        OnRefresh(ref forceWebLoad);
    }

    private void Refresh() {
        Refresh(false);
    }

    private void OnRefresh(ref bool forceWebLoad)
    {
        if (forceWebLoad) {
            // With no timestamps left, ApiGet treats every URL as stale, so cached requests go to
            // the web again if it is reachable.
            m_LastUpdates.Clear();
        }
            // A type is reloaded only after its first load has finished. An early refresh
            // therefore never duplicates the requests Preload started, and m_IsLoading covers
            // loads that are still running.
            if (m_OptionsLoading != LoadStyle.NONE && m_HasLoaded.Contains(LoadType.OPTIONS))
            {
                LoadOptions();
            }

            if (m_NewsLoading != LoadStyle.NONE && m_HasLoaded.Contains(LoadType.NEWS))
            {
                LoadNews();
            }
    }

    private void Preload()
    {
        // When neither data type is PRELOAD, PreloadComplete is broadcast at once, before any
        // request starts. User options are then still loaded in the background.
        if(m_OptionsLoading != LoadStyle.PRELOAD && m_NewsLoading != LoadStyle.PRELOAD)
        {
            Messenger.BroadcastToAllListeners("EndAPI:PreloadComplete");
            if (m_OptionsLoading == LoadStyle.LAZYLOAD) { LoadOptions(); }
            if (m_NewsLoading == LoadStyle.LAZYLOAD) { LoadNews(); }
            LoadUserOptions();
        }
        else {
            // Example: options PRELOAD, news LAZYLOAD and local saving on gives m_Preloading =
            // {OPTIONS, USER_OPTIONS}. News loads too, but PreloadComplete waits only for those
            // two.
            if (m_OptionsLoading == LoadStyle.PRELOAD) { m_Preloading.Add(LoadType.OPTIONS); }
            if (m_NewsLoading == LoadStyle.PRELOAD) { m_Preloading.Add(LoadType.NEWS); }
            // USER_OPTIONS delays PreloadComplete only when local saving is enabled, even though
            // LoadUserOptions runs in either case.
            if (m_SaveUserOptionsLocally) { m_Preloading.Add(LoadType.USER_OPTIONS); }
            if (m_OptionsLoading != LoadStyle.NONE) { LoadOptions(); }
            if (m_NewsLoading != LoadStyle.NONE) { LoadNews(); }
            LoadUserOptions();
        }
    }

    /// <summary>
    /// Called after both successful and failed loads, so the completion events also follow an error
    /// broadcast.
    /// </summary>
    private void LoadFinished(LoadType type) 
    {
        m_IsLoading.Remove(type);

        if (!m_HasLoaded.Contains(type)) { m_HasLoaded.Add(type); }

        if (type == LoadType.NEWS) { Messenger.BroadcastToAllListeners("EndAPI:LoadNewsComplete"); }
        else if (type == LoadType.OPTIONS) { Messenger.BroadcastToAllListeners("EndAPI:LoadOptionsComplete"); }
        else if (type == LoadType.USER_INFO) { Messenger.BroadcastToAllListeners("EndAPI:LoadUserInfoComplete"); }
        else if (type == LoadType.USER_OPTIONS) { Messenger.BroadcastToAllListeners("EndAPI:LoadUserOptionsComplete"); }

        // Once preloading has finished the list stays empty, so later loads skip this block. A
        // type not in the list, such as USER_INFO, is simply not removed.
        if (0 < m_Preloading.Count)
        {
            Debug.Log("API: PreloadComplete");
            m_Preloading.Remove(type);
            if(m_Preloading.Count == 0)
            {
                // Fires only once per preload, when the last pending type is removed.
                Messenger.BroadcastToAllListeners("EndAPI:PreloadComplete");
            }
        }
    }

    /*
     *  Account 
     */

    private void OnSetApiHost(ref string host)
    {
        // Stored as given. Init then starts the loads against this base.
        m_Url = host;
        Init();
    }

    private void RegisterAccount(string identifier) {

    }

    private void LoadAccount(bool getOptions)
    {
        StartCoroutine(LoadAccountAsync(getOptions));
    }

    private void LoadAccount()
    {
        LoadAccount(false);
    }

    private IEnumerator LoadAccountAsync(bool getOptions)
    {
        // With no account ID the coroutine ends before LoadFinished, so no LoadUserInfoComplete
        // event is sent.
        if (m_UserInfo.EndAccountID <= 0) {
            yield break;
        }

        // A second call while the account request is in flight is dropped, not queued.
        if(!m_IsLoading.Contains(LoadType.USER_INFO))
        {
            m_IsLoading.Add(LoadType.USER_INFO);
            Hashtable parameters = new Hashtable();
            parameters.Add("ID", m_UserInfo.EndAccountID.ToString());
            // The bool is formatted by AssembleQueryString through String.Format, giving "True" or
            // "False" in the query string.
            parameters.Add("GetOptions", getOptions);
            EndGamesAPIModels.EndApiRequest apiReq = new EndGamesAPIModels.EndApiRequest("account", parameters);
            yield return StartCoroutine(ApiGet(apiReq));
            // Server errors, missing data and deserialization failures all end up here as a
            // warning and a LoadUserInfoError broadcast.
            try {
                EndGamesAPIModels.UserInfoResponse response = apiReq.Deserialize<EndGamesAPIModels.UserInfoResponse>();
                if (!response.success) {
                    throw new Exception(response.error_description);
                }
                if (response.UserInfo == null) {
                    throw new Exception("No User Info returned");
                }

                // Replaces the whole record, so EndAccountID afterwards is whatever the server
                // returned.
                m_UserInfo = response.UserInfo;
                if (getOptions)
                {
                    // Merges the returned options and marks USER_OPTIONS as loaded, without
                    // broadcasting LoadUserOptionsComplete.
                    SetUserOptions(response.UserOptions);
                    if (!m_HasLoaded.Contains(LoadType.USER_OPTIONS)) { m_HasLoaded.Add(LoadType.USER_OPTIONS); }
                }

                Debug.Log("EndAPI: User Info Load");
            }
            catch (Exception ex) {
                string err = ex.Message;
                Debug.LogWarning("EndAPI:LoadUserInfoError: " + err);
                Messenger<string>.Broadcast(this.gameObject, "EndAPI:LoadUserInfoError", ref err);
            }

            LoadFinished(LoadType.USER_INFO);
        }
    }

    private IEnumerator LoadAccountAsync()
    {
        return LoadAccountAsync(false);
    }

    private void SetAccountID(ref long endAccountID)
    {
        m_UserInfo.EndAccountID = endAccountID;
        // Setting an account always asks for the account's options as well.
        LoadAccount(true);
    }

    private void OnGetUserInfo(ref EndGamesAPIModels.UserRecord userInfo)
    {
        userInfo = m_UserInfo;
    }

    public void LoadUserOptions()
    {
        StartCoroutine(LoadUserOptionsAsync());
    }

    private IEnumerator LoadUserOptionsAsync()
    {
        if(!m_IsLoading.Contains(LoadType.USER_OPTIONS)) 
        {
            m_IsLoading.Add(LoadType.USER_OPTIONS);
            // Local values are applied first and remote ones after, so for the same option ID the
            // server's copy wins.
            LoadUserOptionsLocally();
            yield return StartCoroutine(LoadUserOptionsRemotely());
            LoadFinished(LoadType.USER_OPTIONS);
        }
        yield return null;
    }

    private void LoadUserOptionsLocally()
    {
        try {
            if (!m_SaveUserOptionsLocally) { return; }
            // With no stored entry this quietly does nothing, and the later remote step can still
            // fill the options.
            if (!PlayerPrefs.HasKey("EndAPI:UserOptions")) { return; }
            // The stored list is flat. SetUserOptions rebuilds the parent/child nesting from each
            // ParentOptionID.
            List<EndGamesAPIModels.UserOption> userOptions = Utilities.Load<List<EndGamesAPIModels.UserOption>>("EndAPI:UserOptions");
            SetUserOptions(userOptions);
        }
        catch (Exception ex) {
            string err = ex.Message;
            Debug.LogWarning("EndAPI:LoadUserOptionsError: " + err);
            Messenger<string>.Broadcast(this.gameObject, "EndAPI:LoadUserOptionsError", ref err);
        }
    }

    private IEnumerator LoadUserOptionsRemotely()
    {
        // Skips without an error when remote saving is off or no account is set.
        if (!m_SaveUserOptionsRemotely || m_UserInfo.EndAccountID <= 0) { yield break;  }

        Hashtable parameters = new Hashtable();
        parameters.Add("ID", m_UserInfo.EndAccountID.ToString());
        EndGamesAPIModels.EndApiRequest apiReq = new EndGamesAPIModels.EndApiRequest("account/options", parameters);
        yield return StartCoroutine(ApiGet(apiReq));
        try {
            EndGamesAPIModels.UserOptionList response = apiReq.Deserialize<EndGamesAPIModels.UserOptionList>();
            if (!response.success) {
                throw new Exception(response.error_description);
            }
            // An empty option list is reported as a load error, not treated as "no options".
            if (response.UserOptions == null || response.UserOptions.Count == 0) {
                throw new Exception("No User Options returned");
            }

            SetUserOptions(response.UserOptions);
        }
        catch (Exception ex) {
            string err = ex.Message;
            Debug.LogWarning("EndAPI:LoadUserOptionsError: " + err);
            Messenger<string>.Broadcast(this.gameObject, "EndAPI:LoadUserOptionsError", ref err);            
        }
    }

    public void SaveUserOptions()
    {
        StartCoroutine(SaveUserOptionsAsync());
    }

    private IEnumerator SaveUserOptionsAsync()
    {
        Debug.Log("EndAPI: Saving User Options");

        // The guard keeps timer-driven and message-driven saves from overlapping. A save requested
        // while one runs is skipped.
        if (!m_IsLoading.Contains(LoadType.SAVE_USER_OPTIONS)) {
            m_IsLoading.Add(LoadType.SAVE_USER_OPTIONS);
            SaveUserOptionsLocally();
            yield return StartCoroutine(SaveUserOptionsRemotely());
            m_IsLoading.Remove(LoadType.SAVE_USER_OPTIONS);
            // Broadcast even when either step failed or was skipped, because both steps catch
            // their own errors.
            Messenger.Broadcast(this.gameObject, "EndAPI:UserOptionsSaved");
        }
    }

    private void SaveUserOptionsLocally()
    {
        try {
            if (!m_SaveUserOptionsLocally) { return; }
            if (m_UserOptions != null && m_UserOptions.Count > 0) {
                // Writes the full set of top-level user options, not only the dirty ones.
                List<EndGamesAPIModels.UserOption> list = new List<EndGamesAPIModels.UserOption>(m_UserOptions.Values);
                Utilities.Save<List<EndGamesAPIModels.UserOption>>("EndAPI:UserOptions", list);
            }
        }
        catch (Exception ex) {
            string err = ex.Message;
            Debug.LogWarning("EndAPI:SaveUserOptionsError: " + err);
            Messenger<string>.Broadcast(this.gameObject, "EndAPI:SaveUserOptionsError", ref err);
        }
    }

    private IEnumerator SaveUserOptionsRemotely()
    {
        if (!m_SaveUserOptionsRemotely || m_UserInfo.EndAccountID <= 0) { yield break; }

        //get just the ones that need to be saved
        List<EndGamesAPIModels.UserOption> dirtyOptions = null;
        // If nothing is dirty, no request is sent.
        if (!GetDirtyUserOptions(ref dirtyOptions)) { yield break; }

        Hashtable parameters = new Hashtable();
        parameters.Add("ID", m_UserInfo.EndAccountID.ToString());

        //build the userOptionList that will be posted to api
        Hashtable postData = new Hashtable();
        // The dirty options travel as one JSON string in a single "UserOptions" form field.
        postData.Add("UserOptions", JsonWriter.Serialize(dirtyOptions));

        EndGamesAPIModels.EndApiRequest apiReq = new EndGamesAPIModels.EndApiRequest("account/saveoptions", parameters, postData);
        yield return StartCoroutine(ApiPost(apiReq));
        try {
            EndGamesAPIModels.UserOptionList response = apiReq.Deserialize<EndGamesAPIModels.UserOptionList>();
            if (!response.success) {
                throw new Exception(response.error_description);
            }
            if (response.UserOptions == null || response.UserOptions.Count == 0) {
                throw new Exception("No User Options returned");
            }

            // Applies the server's copy, which also clears the Dirty flags of the returned
            // options.
            SetUserOptions(response.UserOptions);
        }
        catch (Exception ex) {
            string err = ex.Message;
            Debug.LogWarning("EndAPI:SaveUserOptionsError: " + err);
            Messenger<string>.Broadcast(this.gameObject, "EndAPI:SaveUserOptionsError", ref err);
        }
    }

    private void SetUserOptions(List<EndGamesAPIModels.UserOption> userOptions)
    {
        // A null list is ignored, but an empty list still creates m_UserOptions.
        if (userOptions == null) { return; }

        if (m_UserOptions == null) {
            m_UserOptions = new Dictionary<int, EndGamesAPIModels.UserOption>();
        }

        foreach (EndGamesAPIModels.UserOption option in userOptions)
        {
            //get user option container
            Dictionary<int, EndGamesAPIModels.UserOption> userOptionContainer = null;
            // A child goes into its parent's Children map. For example, option 7 with
            // ParentOptionID 3 and no entry 3 adds a placeholder UserOption(3) at the top level
            // and stores 7 inside it.
            if (option.ParentOptionID > 0) {
                userOptionContainer = GetUserOptionChildren(option.ParentOptionID, ref m_UserOptions);
            }
            else {
                userOptionContainer = m_UserOptions;
            }

            //if user option already exists, replace it. else, add it
            if (userOptionContainer.ContainsKey(option.OptionID))
            {
                userOptionContainer[option.OptionID] = option;
            }
            else
            {
                userOptionContainer.Add(option.OptionID, option);
            }

            //add EndGamesAPIModels.UserOption links to game option
            if (m_Options != null && m_Options.ContainsKey(option.OptionID)) {
                m_Options[option.OptionID].UserValues = option;
            }

            //add link to parent user option
            if (option.ParentOptionID > 0 && m_UserOptions.ContainsKey(option.ParentOptionID)) {
                option.Parent = m_UserOptions[option.ParentOptionID];
            }

            // Values that come from storage or the server count as saved, so they are not posted
            // again.
            option.Dirty = false;
        }
    }

    private bool GetDirtyUserOptions(ref List<EndGamesAPIModels.UserOption> options)
    {
        if (m_UserOptions != null) {
            GetDirtyUserOptions(ref options, ref m_UserOptions);
        }
        // Returns true only when the walk found at least one dirty option. The list stays null
        // when m_UserOptions is null.
        return options != null && options.Count > 0;
    }

    private void GetDirtyUserOptions(ref List<EndGamesAPIModels.UserOption> dirtyList, ref Dictionary<int, EndGamesAPIModels.UserOption> checkList)
    {
        if (checkList == null || checkList.Count < 0) { return; }
        if (dirtyList == null) { dirtyList = new List<EndGamesAPIModels.UserOption>(); }
        // Depth-first, so a dirty parent is listed before its dirty children.
        foreach (EndGamesAPIModels.UserOption option in checkList.Values) {
            if (option.Dirty) { dirtyList.Add(option); }
            if (option.Children != null) { GetDirtyUserOptions(ref dirtyList, ref option.Children); }
        }
    }

    private void OnGetUserOptions(ref Dictionary<int, EndGamesAPIModels.UserOption> userOptions) {
        userOptions = m_UserOptions;
    }

    private void OnHasOption(ref int optionID, ref bool unlocked)
    {
        // Reports false unless every check below passes.
        unlocked = false;

        //if a valid option and user option is available
        if (m_Options == null || !m_Options.ContainsKey(optionID)) { return; }
        EndGamesAPIModels.Option option = m_Options[optionID];
        //only auto options or achievments will be acknowledged
        if (!option.AutoSet && !option.UserValues.Unlocked) { return; }
        if (option.UserValues.Count < 1) { return; }

        //if there is a parent, make sure it is unlocked too
        if (option.Parent != null) {
            // Walks up the definition chain. Example: a child that is unlocked with Count 1, under
            // a parent whose Count is 0, reports false.
            OnHasOption(ref option.Parent.OptionID, ref unlocked);
            if (!unlocked) { return; }
        }

        unlocked = true;
    }

    public static Dictionary<int, EndGamesAPIModels.UserOption> GetUserOptionChildren(int parentOptionID, ref Dictionary<int, EndGamesAPIModels.UserOption> userOptions)
    {
        //if there is already a user option, return the children dictionary
        //if there is not a child container, make one
        if (userOptions.ContainsKey(parentOptionID)) 
        {
            EndGamesAPIModels.UserOption parentUserOption = userOptions[parentOptionID];
            if (parentUserOption.Children == null) {
                parentUserOption.Children = new Dictionary<int, EndGamesAPIModels.UserOption>();
            }
            return parentUserOption.Children;
        }

        //if there is not parent user option, makeone and send it back
        EndGamesAPIModels.UserOption newParentUserOption = new EndGamesAPIModels.UserOption(parentOptionID);
        userOptions.Add(parentOptionID, newParentUserOption);
        newParentUserOption.Children = new Dictionary<int, EndGamesAPIModels.UserOption>();
        return newParentUserOption.Children;
    }

    public void LoadOptions()
    {
        StartCoroutine(LoadOptionsAsync());
    }

    private IEnumerator LoadOptionsAsync()
    {
        // The options request is made only once at a time. Later calls return at once until it
        // finishes.
        if(!m_IsLoading.Contains(LoadType.OPTIONS))
        {
            m_IsLoading.Add(LoadType.OPTIONS);
            // No extra parameters and no post data. m_CacheOptions decides whether the reply may
            // come from the stored cache.
            EndGamesAPIModels.EndApiRequest apiReq = new EndGamesAPIModels.EndApiRequest("options", null, null, m_CacheOptions);
            yield return StartCoroutine(ApiGet(apiReq));
            try {
                EndGamesAPIModels.OptionList response = apiReq.Deserialize<EndGamesAPIModels.OptionList>();
                if (!response.success) {
                    throw new Exception(response.error_description);
                }

                if (response.Options == null || response.Options.Count == 0) {
                    throw new Exception("No options returned");
                }

                m_Options = new Dictionary<int, EndGamesAPIModels.Option>();
                // Created here so that every definition can get a user entry, even before any user
                // options have loaded.
                if (m_UserOptions == null) { m_UserOptions = new Dictionary<int, EndGamesAPIModels.UserOption>(); }
                foreach (EndGamesAPIModels.Option option in response.Options) {
                    // Existing user values are re-linked, so progress survives a reload of the
                    // definitions.
                    if (m_UserOptions != null && m_UserOptions.ContainsKey(option.OptionID)) {
                        option.UserValues = m_UserOptions[option.OptionID];
                    }
                    else {
                        // A definition without user data gets a fresh entry added at the top
                        // level, even if it is a child option.
                        option.UserValues = new EndGamesAPIModels.UserOption(option.OptionID);
                        m_UserOptions.Add(option.OptionID, option.UserValues);
                    }

                    m_Options.Add(option.OptionID, option);
                    // A parent is linked only if it came earlier in the response. If child 12 is
                    // listed before its parent 3, 12 gets no Parent and is missing from 3's
                    // Children.
                    if (option.ParentOptionID > 0 && m_Options.ContainsKey(option.ParentOptionID)) {
                        option.Parent = m_Options[option.ParentOptionID];
                        if (m_Options[option.ParentOptionID].Children == null) {
                            m_Options[option.ParentOptionID].Children = new Dictionary<int, EndGamesAPIModels.Option>();
                        }
                        // A repeated OptionID makes Add throw. That is reported as
                        // LoadOptionsError, with m_Options left partly filled.
                        m_Options[option.ParentOptionID].Children.Add(option.OptionID, option);
                    }
                }

                // The account's options are loaded after the definitions so that SetUserOptions
                // can link them to the definitions.
                if (m_UserInfo.EndAccountID > 0 && !m_HasLoaded.Contains(LoadType.USER_INFO)) {
                    LoadAccount(true);
                }
            }
            catch (Exception ex) {
                string err = ex.Message;
                Debug.LogWarning("EndAPI:LoadOptionsError: " + err);
                Messenger<string>.Broadcast(this.gameObject, "EndAPI:LoadOptionsError", ref err);
            }
            LoadFinished(LoadType.OPTIONS);
        }     
    }

    private void OnGetOption(ref int optionID, ref EndGamesAPIModels.Option option)
    {
        if (m_Options != null) {
            // An unknown ID sets the ref to null through TryGetValue. If no options have loaded,
            // the caller's value is left unchanged.
            m_Options.TryGetValue(optionID, out option);
        }
    }

    private void OnGetOptionsByType(ref string type, ref Dictionary<int, EndGamesAPIModels.Option> options) {
        if (m_Options != null) {
            // Matches are added to the caller's dictionary, so they join whatever it already held.
            // The type is compared without regard to case.
            if (options == null) { options = new Dictionary<int, EndGamesAPIModels.Option>(); }
            foreach (EndGamesAPIModels.Option option in m_Options.Values) {
                if (option.Type.Equals(type, StringComparison.InvariantCultureIgnoreCase)) {
                    options.Add(option.OptionID, option);
                }
            }
        }
    }

    private void OnGetAllOptions(ref Dictionary<int, EndGamesAPIModels.Option> options)
    {
        // Returns the live internal dictionary, not a copy.
        options = m_Options;
    }

    /// <summary>
    /// Logs progress and unlocks achievements.  To use up one count of an item, use 
    /// s_ProgressUsed as the progress value. To complete an item, use s_ProgressPurchased
    /// for the progress value.
    /// </summary>
    /// <param name="optionID"></param>
    /// <param name="parentOptionID"></param>
    /// <param name="progress"></param>
    private void OnSetOption(ref int optionID, ref int parentOptionID, ref float progress)
    {

        EndGamesAPIModels.Option option = null; 
        // An option ID missing from the loaded definitions is ignored.
        if (m_Options == null) { return; }
        m_Options.TryGetValue(optionID, out option);
        if (option == null) { return; }
        Dictionary<int, EndGamesAPIModels.UserOption> container;
        // The same container rule as SetUserOptions: a positive parent ID puts the entry in the
        // parent's Children, creating a placeholder parent if needed.
        if (parentOptionID > 0) {
            container = GetUserOptionChildren(parentOptionID, ref m_UserOptions);            
        }
        else {
            container = m_UserOptions;
        }

        EndGamesAPIModels.UserOption userOption = null;
        container.TryGetValue(optionID, out userOption);


        //use up one count (like consuming an IAP)
        if (progress == EndGamesAPIModels.UserOption.s_ProgressUsed) {
            if (userOption != null) {
                userOption.Count = Math.Max(userOption.Count - 1, 0);
                userOption.Dirty = true;
            }          
            return;
        }

        //a purchase counts as completed
        if (progress == EndGamesAPIModels.UserOption.s_ProgressPurchased) {
            progress = EndGamesAPIModels.UserOption.s_ProgressCompleted;
        }

        //if overage, complete
        if (progress >= option.AchievementAmount) {
            progress = EndGamesAPIModels.UserOption.s_ProgressCompleted;
        }

        // A first report creates the user option and points the definition's UserValues at it.
        if (userOption == null) {
            userOption = new EndGamesAPIModels.UserOption(optionID);
            container.Add(optionID, userOption);
            option.UserValues = userOption;
        }

        //set contents
        userOption.Progress = Math.Min(progress, option.AchievementAmount);
        // Unlocked holds only while the stored progress equals the completed sentinel.
        userOption.Unlocked = userOption.Progress == EndGamesAPIModels.UserOption.s_ProgressCompleted;
        // Takes the parent ID given by the caller, overwriting any earlier value.
        userOption.ParentOptionID = parentOptionID;
        
        //increment counter
        if (userOption.Unlocked) {
            // A non-repeatable option stops counting at 1. A repeatable one counts every unlocking
            // report.
            if (option.IsRepeatable || userOption.Count == 0) {
                userOption.Count ++;
            }
        }

        // Marks the entry so the next remote save includes it.
        userOption.Dirty = true;
    }

    public void LoadNews()
    {
        StartCoroutine(LoadNewsAsync());
    }

    private IEnumerator LoadNewsAsync()
    {
        // Only one news request runs at a time.
        if(!m_IsLoading.Contains(LoadType.NEWS))
        {
            m_IsLoading.Add(LoadType.NEWS);
            EndGamesAPIModels.EndApiRequest apiReq = new EndGamesAPIModels.EndApiRequest("news", null, null, m_CacheNews);
            yield return StartCoroutine(ApiGet(apiReq));
            try {
                EndGamesAPIModels.NewsList response = apiReq.Deserialize<EndGamesAPIModels.NewsList>();
                if (!response.success) {
                    throw new Exception(response.error_description);
                }

                if (response.NewsItems == null || response.NewsItems.Count == 0) {
                    throw new Exception("No News Items returned");
                }

                // The list is replaced as a whole. After an error the previous list is kept.
                m_News = response.NewsItems;
            }
            catch (Exception ex) {
                string err = ex.Message;
                Debug.LogWarning("EndAPI:LoadNewsError: " + err);
                Messenger<string>.Broadcast(this.gameObject, "EndAPI:LoadNewsError", ref err);
            }
            LoadFinished(LoadType.NEWS);
        }
    }

    private void OnGetNews(ref int index, ref EndGamesAPIModels.NewsItem news)
    {
        if (m_News != null) {
            // The index acts as a wrapping cursor. With 3 items, index 5 returns item 0 and leaves
            // index 1. Index -1 returns item 2, then advances to 3 and wraps to 0.
            if(index >= m_News.Count) { index = 0; }
            else if(index < 0) { index = m_News.Count - 1; }
            news = m_News[index];
            index ++;
            if(index >= m_News.Count) { index = 0; }
        }
    }

    private void OnGetAllNews(ref List<EndGamesAPIModels.NewsItem> news)
    {
        news = m_News;
    }

    private IEnumerator ApiGet(EndGamesAPIModels.EndApiRequest request)
    {
        // The query string always carries PlatformKey, which AssembleQueryString adds.
        string queryString = "?" + AssembleQueryString(request.Parameters);
        string url = m_Url + request.Function;
        request.Response = string.Empty;
        if (PlatformExtraInfo.IsInternetReachable()) {
            // The web is skipped when the request is cached and its URL was fetched less than
            // m_CacheMaxSeconds ago, or when the network is unreachable. In both cases the stored
            // reply is used below.
            if (!request.UseCache || !m_LastUpdates.ContainsKey(url) || (Time.realtimeSinceStartup - m_LastUpdates[url]) > m_CacheMaxSeconds) {
                // The auth parameter goes only on the sent URL. The cache key stays URL plus query
                // string without it.
                yield return StartCoroutine(DoWebRequest(url + AddAuthParam(queryString), request));
                if (!string.IsNullOrEmpty(request.Response)) {
                    // Only a non-empty reply refreshes the timestamp, so a failed fetch leaves the
                    // URL stale and it is tried again next time.
                    if (!m_LastUpdates.ContainsKey(url)) { m_LastUpdates.Add(url, Time.realtimeSinceStartup); }
                    else { m_LastUpdates[url] = Time.realtimeSinceStartup; }
                    if (request.UseCache) {
                        Utilities.Save<string>("EndAPI:" + url + queryString, request.Response);
                    }
                }
            }
        }

        // Also used when a request isn't cached, but it finds an entry only if a cached request
        // with the same URL and query string stored one.
        if (string.IsNullOrEmpty(request.Response)) {
            request.Response = DoCacheRequest(url + queryString);
        }

        if (string.IsNullOrEmpty(request.Response)) {
            // Leaves a non-empty error JSON so callers always have something to deserialize and
            // can report it through their normal error path.
            request.Response = new EndGamesAPIModels.EndApiResponse(-1000, "Response empty").ToJsonString();
        }
    }

    private IEnumerator ApiPost(EndGamesAPIModels.EndApiRequest request)
    {
        // Posts are never cached. With no connection the error response is set right away and no
        // request is made.
        if (!PlatformExtraInfo.IsInternetReachable()) {
            request.Response = new EndGamesAPIModels.EndApiResponse(-1000, "No internets").ToJsonString();
            yield break;
        }
        string queryString = "?" + AssembleQueryString(request.Parameters);       
        string url = m_Url + request.Function;
        yield return StartCoroutine(DoWebRequest(url + AddAuthParam(queryString), request));

        if (string.IsNullOrEmpty(request.Response)) {
            request.Response = new EndGamesAPIModels.EndApiResponse(-1000, "Response empty").ToJsonString();
        }
    }

    private string DoCacheRequest(string url) {
        Debug.Log("EndApiCacheRequest: " + url);
        if (PlayerPrefs.HasKey("EndAPI:" + url)) {
            return Utilities.Load<string>("EndAPI:" + url);
        }
        return string.Empty;
    }

    private IEnumerator DoWebRequest(string url, EndGamesAPIModels.EndApiRequest request) {

        Debug.Log("EndApiWebRequest: " + url);

        WWW wwwReq;
        // Whether the request is a POST or a GET depends only on whether PostData is set.
        if(request.PostData != null)
        {
            WWWForm form = GetPostForm(request.PostData);
            wwwReq = new WWW(url, form.data, form.headers);
        }
        else {
            wwwReq = new WWW(url);
        }
        
        int tries = 0;
        // Each attempt polls every half second until it is done or times out. A clean finish ends
        // the loop, and the last attempt is kept whatever its state. Earlier failures are disposed
        // and a fresh request is built for the retry.
        while (tries < m_WebTries) {
            float timeStart = Time.realtimeSinceStartup;
            bool fail = false;
            while (!wwwReq.isDone) {
                fail = (Time.realtimeSinceStartup - timeStart) > m_WebTimeoutSeconds;
                if (!fail) {
                    yield return new WaitForSeconds(0.5f);
                }
                else { break; }
            }

            if (wwwReq.error == null && !fail) { break; }
            if (tries + 1 >= m_WebTries) { break; }
            wwwReq.Dispose();
            if (request.PostData != null) {
                WWWForm retryForm = GetPostForm(request.PostData);
                wwwReq = new WWW(url, retryForm.data, retryForm.headers);
            }
            else { wwwReq = new WWW(url); }
            tries++;
        }

        // A transport error is raised as an exception from this coroutine, not turned into an
        // error response.
        if (wwwReq.error != null) {
            throw new Exception(wwwReq.error);
        }

        request.Response = wwwReq.text;
    }
  
    private string AddAuthParam(string queryString) {
        // Signs the API key followed by the lowercased query string, leading "?" included. For
        // example, "?ID=5&PlatformKey=X" is signed as the key followed by "?id=5&platformkey=x",
        // and "&auth=<key>:<signature>" is appended.
        return queryString += "&auth=" + m_ApiKey + ":" + GetAuthKey(m_ApiKey + queryString.ToLower(),m_SecretKey);
    }

    public static string GetAuthKey(string message, string key) {
        // The message length in decimal is inserted after the first five characters of the
        // HMAC-MD5 code. A 42-character message turns "abcdefgh" into "abcde42fgh".
        string code = Utilities.HMACMD5(key, message);
        return code.Insert(5, message.Length.ToString());
    }

    private static string AssembleQueryString(Hashtable paramList)
    {
        string retVal = string.Empty;
        if(paramList == null) { paramList = new Hashtable(); }
        // Writes PlatformKey into the caller's Hashtable, so the request object keeps it for later
        // calls.
        if (!paramList.ContainsKey("PlatformKey")) { paramList.Add("PlatformKey", PlatformExtraInfo.GetPlatform().ToString()); }
        // Hashtable order is not defined, but the signature is built from this same string, so
        // each request stays consistent with its own signature.
        foreach (string key in paramList.Keys)
        {
            retVal += String.Format("{0}={1}&", key, paramList[key]);
        }
        if (retVal.Length > 0)
        {
            // Drops the trailing "&" left by the last pair.
            retVal = retVal.Remove(retVal.Length - 1, 1);
        }
        return retVal;
    }

    private static WWWForm GetPostForm(Hashtable postData)
    {
        if(postData == null) { return null; }

        WWWForm form = new WWWForm();
        foreach(string key in postData.Keys)
        {
            // Every value is sent as its ToString() text.
            form.AddField(key, postData[key].ToString());
        }
        return form;
    }
}
