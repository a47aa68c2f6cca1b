/*
 * Stores a vector and int, bool, float and string arrays through PlayerPrefsExtend and reads them
 * back, including missing keys and an empty array.
 */
using UnityEngine;
using Xunit;

// PlayerPrefsExtend through the stand-in's PlayerPrefs.
public class SavedArraysTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so Engine.Reset runs before each one.
    /// </summary>
    public SavedArraysTests() => Engine.Reset();

    [Fact]
    public void ArraysAndVectorsReadBackWithTheirDefaults()
    {
        Assert.True(PlayerPrefsExtend.SetVector3("v", new Vector3(1, 2.5f, -3)));
        var v = PlayerPrefsExtend.GetVector3("v");
        Assert.Equal((1f, 2.5f, -3f), (v.x, v.y, v.z));
        Assert.Equal(0f, PlayerPrefsExtend.GetVector3("none").x);

        PlayerPrefsExtend.SetIntArray("i", 3, 0, 7);
        // A stored key ignores the default and the length. A missing key repeats the default to
        // the requested length: 1 twice gives {1, 1}.
        Assert.Equal(new[] { 3, 0, 7 }, PlayerPrefsExtend.GetIntArray("i", 1, 5));
        Assert.Equal(new[] { 1, 1 }, PlayerPrefsExtend.GetIntArray("none", 1, 2));
        PlayerPrefsExtend.SetBoolArray("b", true, false);
        Assert.Equal(new[] { true, false }, PlayerPrefsExtend.GetBoolArray("b"));
        Assert.Equal(new[] { true }, PlayerPrefsExtend.GetBoolArray("none", true, 1));
        PlayerPrefsExtend.SetFloatArray("f", 0.5f, 2f);
        Assert.Equal(new[] { 0.5f, 2f }, PlayerPrefsExtend.GetFloatArray("f", 0f, 1));
        PlayerPrefsExtend.SetStringArray("s", "a b", "c");
        Assert.Equal(new[] { "a b", "c" }, PlayerPrefsExtend.GetStringArray("s"));
        Assert.Equal(new[] { "x", "x" }, PlayerPrefsExtend.GetStringArray("none", "x", 2));
    }

    [Fact]
    public void AnEmptyArrayIsNotSaved()
    {
        // An empty array returns false and writes no key, and reading that key back gives empty
        // arrays.
        Assert.False(PlayerPrefsExtend.SetIntArray("e"));
        Assert.False(PlayerPrefs.HasKey("e"));
        Assert.Empty(PlayerPrefsExtend.GetIntArray("e"));
        Assert.Empty(PlayerPrefsExtend.GetStringArray("e"));
    }
}
