// Stand-in for the mobile ads SDK (GoogleMobileAds.Api): a plain ad service with no network. A
// loaded banner shows and hides until it is destroyed; a loaded interstitial can be shown once;
// showing a loaded rewarded video opens it, rewards and closes it; showing with none loaded does
// nothing. What is shown or hidden is printed, one line each.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class BannerView
    {
        /// <summary>Whether the banner is on screen.</summary>
        public bool Visible { get; private set; }

        /// <summary>How many banners have been created and not destroyed.</summary>
        public static int Live;

        private bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Live++;
        }

        public void Destroy()
        {
            loaded = false;
            Visible = false;
            Live--;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Visible = true;
        }

        public void Show()
        {
            Visible = loaded;
            if (Visible) Console.WriteLine("Banner shown");
        }

        public void Hide()
        {
            Visible = false;
            Console.WriteLine("Banner hidden");
        }
    }

    public class InterstitialAd
    {
        /// <summary>How many interstitials have been shown.</summary>
        public static int Shown;

        private bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Destroy()
        {
            loaded = false;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown++;
            Console.WriteLine("Interstitial shown");
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        private bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Rewarded video played");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
