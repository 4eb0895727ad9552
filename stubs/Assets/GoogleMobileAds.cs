// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): only the members the game's
// scripts call. There is no ad network; what would be shown is printed through Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            // Only logs in this stub; the SDK starts itself up on the device.
            Debug.Log("MobileAds: initialized for app " + appId);
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        private readonly string description;

        private AdRequest(string description)
        {
            this.description = description;
        }

        public override string ToString()
        {
            return description;
        }

        public class Builder
        {
            private readonly List<string> testDevices = new List<string>();
            private readonly List<string> keywords = new List<string>();
            private readonly List<string> extras = new List<string>();
            private Gender gender = Gender.Unknown;
            private DateTime? birthday;
            private bool? childDirected;

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender value)
            {
                gender = value;
                return this;
            }

            public Builder SetBirthday(DateTime value)
            {
                birthday = value;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool value)
            {
                childDirected = value;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                extras.Add(key + "=" + value);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(
                    "test devices [" + string.Join(", ", testDevices) + "]"
                    + ", keywords [" + string.Join(", ", keywords) + "]"
                    + ", gender " + gender
                    + ", birthday " + (birthday.HasValue ? birthday.Value.ToString("yyyy-MM-dd") : "unset")
                    + ", child directed " + (childDirected.HasValue ? childDirected.Value.ToString() : "unset")
                    + ", extras [" + string.Join(", ", extras) + "]");
            }
        }
    }

#pragma warning disable CS0067 // Closing and leaving the app only happen on a device.
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        private readonly string adUnitId;
        private readonly AdSize size;
        private readonly AdPosition position;
        private bool destroyed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            if (destroyed)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "banner was destroyed" });
                return;
            }
            // The load always succeeds at once and OnAdLoaded fires before LoadAd returns, whereas
            // the SDK loads over the network and raises OnAdLoaded or OnAdFailedToLoad later.
            Debug.Log("Banner " + adUnitId + " loaded (" + request + ")");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!destroyed)
            {
                Debug.Log("Banner " + adUnitId + " (" + size + ") would be shown at the " + position);
            }
        }

        public void Hide()
        {
            if (!destroyed)
            {
                Debug.Log("Banner " + adUnitId + " hidden");
            }
        }

        public void Destroy()
        {
            // Only marks the banner destroyed here; the SDK also takes the banner off the screen
            // and frees it.
            destroyed = true;
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        private readonly string adUnitId;
        private bool loaded;
        private bool destroyed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            if (destroyed)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "interstitial was destroyed" });
                return;
            }
            // As with the banner, loading succeeds at once in this stub, while the SDK can fail,
            // for example with no network or no ad to fill.
            loaded = true;
            Debug.Log("Interstitial " + adUnitId + " loaded (" + request + ")");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Shows the loaded ad once; it has to be loaded again before the next show.
        /// </summary>
        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Debug.Log("Interstitial " + adUnitId + " would be shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }
#pragma warning restore CS0067

    /// <summary>
    /// Empty here, unlike the SDK's class, which loads and shows rewarded videos and raises reward
    /// events.
    /// </summary>
    public class RewardBasedVideoAd
    {
    }
}
