// Stand-in for the InternetReachabilityVerifier asset (not available here): a component that reports the machine as
// online; Instance makes one on a DontDestroyOnLoad object when no scene holds one.
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
    public enum Status
    {
        NetVerified
    }

    private static InternetReachabilityVerifier instance;

    public Status status = Status.NetVerified;

    public static InternetReachabilityVerifier Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("InternetReachabilityVerifier");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<InternetReachabilityVerifier>();
            }
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }
}
