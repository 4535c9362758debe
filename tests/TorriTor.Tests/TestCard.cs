using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorriTor.Tests
{
    /// <summary>
    /// A fresh copy of a sample card image for the reader stand-in, named by TORRITOR_CARD_IMAGE.
    /// </summary>
    static class TestCard
    {
        public static string Insert(string name)
        {
            string copy = Path.Combine(Path.GetTempPath(), "torritor-" + Guid.NewGuid().ToString("N") + ".card");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cards", name), copy);
            Environment.SetEnvironmentVariable("TORRITOR_CARD_IMAGE", copy);
            return copy;
        }
    }
}
