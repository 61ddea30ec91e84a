using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Fresh
{
    // An empty world with no saved progress.
    public static void Start()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "flight-tests-prefs.txt");
        PlayerPrefs.DeleteAll();
    }
}
