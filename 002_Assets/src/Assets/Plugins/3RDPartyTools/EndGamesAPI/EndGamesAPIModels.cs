/*
 * Plain data classes that JsonFx reads from and writes to JSON. Options form a tree through
 * ParentOptionID, and each user's progress on an option is a UserOption. Option leaves its Parent,
 * Children and UserValues links out of the JSON, so they stay unset after reading; UserOption
 * leaves out only Parent, so its Children are carried. A request holds the function name, the
 * query and post tables and the raw response text, which Deserialize parses into a response type.
 * Every response type derives from EndApiResponse, with its success flag and error fields.
 */
using JsonFx.Json;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The shapes that the EndGames web service sends and takes
/// </summary>
public class EndGamesAPIModels
{
    public class Option
    {
        public int OptionID;
        public int ParentOptionID;
        public string Type = string.Empty;
        public float AchievementAmount;
        public bool AutoSet;
        public bool IsRepeatable;
        [JsonIgnore] public UserOption UserValues;
        [JsonIgnore] public Option Parent;
        [JsonIgnore] public Dictionary<int, Option> Children;
    }

    public class UserOption
    {
        //progress values with a meaning of their own (see EndGamesAPI.OnSetOption)
        public static float s_ProgressUsed = -1f;
        public static float s_ProgressPurchased = -2f;
        public static float s_ProgressCompleted = -3f;

        public int OptionID;
        public int ParentOptionID;
        public float Progress;
        public bool Unlocked;
        public int Count;
        public bool Dirty;
        public Dictionary<int, UserOption> Children;
        [JsonIgnore] public UserOption Parent;

        /// <summary>
        /// Without this, the ID constructor would leave no parameterless constructor for creating
        /// instances from JSON.
        /// </summary>
        public UserOption() { }
        public UserOption(int optionID) { OptionID = optionID; }
    }

    public class NewsItem
    {
        public string Subject;
        public string Body;
        public string Extra;
    }

    public class UserRecord
    {
        public long EndAccountID;
    }

    public class EndApiRequest
    {
        public string Function;
        public Hashtable Parameters;
        public Hashtable PostData;
        public bool UseCache;
        public string Response;

        /// <summary>
        /// The shorter constructors chain down: no post data, then no cache.
        /// </summary>
        public EndApiRequest(string function, Hashtable parameters) : this(function, parameters, null) { }
        public EndApiRequest(string function, Hashtable parameters, Hashtable postData) : this(function, parameters, postData, false) { }
        public EndApiRequest(string function, Hashtable parameters, Hashtable postData, bool useCache)
        {
            Function = function;
            Parameters = parameters;
            PostData = postData;
            UseCache = useCache;
        }

        /// <summary>
        /// Parses Response, so it only has meaning once Response is set; T is a response type such
        /// as UserInfoResponse.
        /// </summary>
        public T Deserialize<T>()
        {
            return JsonReader.Deserialize<T>(Response);
        }
    }

    public class EndApiResponse
    {
        public bool success;
        public int error_code;
        public string error_description;

        public EndApiResponse() { }
        /// <summary>
        /// Builds a failed response locally from an error code and text, which ToJsonString can
        /// then render as JSON.
        /// </summary>
        public EndApiResponse(int errorCode, string errorDescription)
        {
            success = false;
            error_code = errorCode;
            error_description = errorDescription;
        }

        public string ToJsonString()
        {
            return JsonWriter.Serialize(this);
        }
    }

    /// <summary>
    /// Each response type adds its payload to the shared success and error fields.
    /// </summary>
    public class UserInfoResponse : EndApiResponse
    {
        public UserRecord UserInfo;
        public List<UserOption> UserOptions;
    }

    public class UserOptionList : EndApiResponse
    {
        public List<UserOption> UserOptions;
    }

    public class OptionList : EndApiResponse
    {
        public List<Option> Options;
    }

    public class NewsList : EndApiResponse
    {
        public List<NewsItem> NewsItems;
    }
}
