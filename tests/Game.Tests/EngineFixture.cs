using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from an empty scene and its own PlayerPrefs file.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest()
        {
            Engine.Reset();
            PlayerPrefs.Open(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".json"));
        }

        public virtual void Dispose()
        {
            Engine.Reset();
        }
    }
}
