// Stand-ins for outside code that can't be had here: the FMOD audio engine's event emitter
// (FMODUnity), the TrashMan object pool, the recycling list LoopScrollRect, the Android device
// (AndroidUtils), the ad network (InterstitialAd) and the billing store (BillingStore).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FMODUnity
{
    public class StudioEventEmitter : Component
    {
        /// <summary>Nothing is heard: the event is printed.</summary>
        public void playOneShot(string path) { Debug.Log("FMOD " + path); }
    }
}

public class TrashManRecycleBin
{
    public GameObject prefab;
}

public static class TrashMan
{
    // Nothing is ever despawned here, so each spawn makes a new object and a bin needs no record.
    public static void manageRecycleBin(TrashManRecycleBin bin) { }

    public static GameObject spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject obj = Object.Instantiate(prefab);
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }
}

namespace UnityEngine.UI
{
    /// <summary>A list of rows made from a template under content; each row gets ScrollCellIndex(index).</summary>
    public class LoopScrollRect : Component
    {
        public int totalCount;
        public GameObject prefab;
        public Transform content;

        public void RefillCells()
        {
            List<Transform> rows = content.children.ToList();
            for (int i = totalCount; i < rows.Count; i++) Object.Destroy(rows[i].gameObject);
            for (int i = rows.Count; i < totalCount; i++)
            {
                GameObject row = Object.Instantiate(prefab);
                row.name = prefab.name + " " + i;
                row.transform.SetParent(content, false);
                row.SetActive(true);
            }
            RefreshCells();
        }

        public void RefreshCells()
        {
            List<Transform> rows = content.children.ToList();
            for (int i = 0; i < rows.Count; i++) rows[i].SendMessage("ScrollCellIndex", i);
        }
    }
}

public static class AndroidUtils
{
    /// <summary>The installed build's version code. Set by the host.</summary>
    public static int versionCode;

    public static void rate(string packageName) { Application.OpenURL("market://details?id=" + packageName); }

    public static int GetVersionCode() { return versionCode; }
}

public static class InterstitialAd
{
    public static void show(GameObject owner) { Debug.Log("Ad: interstitial shown"); }
}

/// <summary>Answers unpaid; only a test's own call to answerPaid makes it pay.</summary>
public static class BillingStore
{
    private static bool paid;

    public static void answerPaid(bool value) { paid = value; }

    public static bool purchase(string productId)
    {
        Debug.Log("Billing: " + productId + (paid ? " paid" : " not paid"));
        return paid;
    }
}
