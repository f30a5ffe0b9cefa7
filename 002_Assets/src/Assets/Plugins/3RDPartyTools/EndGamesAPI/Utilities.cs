/*
 * Stores values as JSON strings in PlayerPrefs under a key and reads them back, and signs a
 * message with HMAC-MD5 keyed by a UTF-8 string.
 */
using UnityEngine;
using JsonFx.Json;
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Keeps values as JSON in PlayerPrefs, and signs the API's requests
/// </summary>
public static class Utilities
{
    public static void Save<T>(string key, T value)
    {
        PlayerPrefs.SetString(key, JsonWriter.Serialize(value));
    }

    public static T Load<T>(string key)
    {
        return JsonReader.Deserialize<T>(PlayerPrefs.GetString(key));
    }

    public static string HMACMD5(string key, string message)
    {
        using (HMACMD5 hmac = new HMACMD5(Encoding.UTF8.GetBytes(key))) {
            byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(message));
            // The 16-byte hash comes back as 32 lowercase hex characters with no dashes.
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }
    }
}
