/*
 * Internal contract for a custom template native ad. Callers can list asset names with
 * GetAvailableAssetNames, then read each one as text or image bytes by that name; both lookups
 * return null for an unknown key. The template ID identifies the ad type, and PerformClick and
 * RecordImpression pass clicks and impressions back to the ad.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Unlike the loader and view clients, it declares no events, so everything here is a direct
    /// call on a single ad.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <Summary>
        /// Returns the unique identifier of this ad type. For example, an image templated
        /// ad template ID may look like “10009335” while a video templated ad may look like
        /// “10015244”. In case of source ad mediation, the template Id that came from the
        /// mediated ad network is returned.
        /// </Summary>
        string GetTemplateId();

        /// <Summary>
        /// Returns the byte array representation of an image for a given key defined in
        /// this ad type, or null if no such key exists.
        /// </Summary>
        byte[] GetImageByteArray(string key);

        /// <Summary>
        /// Returns a list of all the assets known by this client. Each asset can then be
        /// retrieved using GetText(String) or GetImageByteArray(String). </Summary>
        /// <returns> a list of available asset names. </returns>
        List<string> GetAvailableAssetNames();

        /// <Summary>
        /// Returns the text that corresponds to the key
        /// defined in this ad type; null if no such key exists.
        /// </Summary>
        string GetText(string key);

        /// <Summary>
        /// Instructs the native ad template to handle the click event in the same way as if it
        /// was in an Activity cycle.
        /// </Summary>
        void PerformClick(string assetName);

        /// <Summary>
        /// Calling this will allow the impression event that was defined for this unified ad
        /// to take place. If no such event was defined, this method will do nothing.
        /// </Summary>
        void RecordImpression();
    }
}
