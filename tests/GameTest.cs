using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: fresh engine state and a temporary save folder, booted as the start does;
/// fails the test if the stand-in logged an exception that the test did not expect.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected bool exceptionsExpected;

    protected GameTest()
    {
        GameHost.Boot(saveFolder);
    }

    public void Dispose()
    {
        Exception[] logged = Debug.exceptions.ToArray();
        Engine.Reset();
        try { Directory.Delete(saveFolder, true); } catch (IOException) { }
        if (!exceptionsExpected) Assert.Empty(logged);
    }
}
