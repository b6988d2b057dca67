/*
 * Checks shared helpers outside the game screens: string encryption, config URLs, username rules,
 * JSON parsing, the keep-alive singleton and swipe paging. Each test runs in a fresh, empty engine
 * scene with its own PlayerPrefs file.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tortanix.Scripts.Configs;
using Tortanix.Scripts.Enums;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FoundationTests : EngineTest
    {
        /// <summary>
        /// Its own subclass lets the singleton test use a separate instance slot from the game's
        /// real singletons.
        /// </summary>
        private class ProbeSingleton : BDontDestroySingleton<ProbeSingleton> { }

        [Fact]
        public void BCEngineAes_RoundTripsText()
        {
            var aes = new BCEngineAes();

            string cipher = aes.Encrypt("Xin chào 123", null);

            Assert.NotEqual("Xin chào 123", cipher);
            Assert.Equal("Xin chào 123", aes.Decrypt(cipher, null));
            // Input that is not valid base64 decrypts to an empty string instead of throwing.
            Assert.Equal(string.Empty, aes.Decrypt("not base64!", null));
        }

        [Fact]
        public void GameConfig_TakesAShortVersionWhole()
        {
            string version = Application.version;
            // The app version is static, so the finally block puts it back for later tests.
            try
            {
                Application.version = "1.0.0";
                Assert.StartsWith(new DomainConfig(EConfigType.Alpha).AssetBundleUrl + "1.0.0/*", GameConfig.GetConfigAlpha().DomainConfig.AssetBundleUrl);
                Assert.StartsWith(new DomainConfig(EConfigType.Real).AssetBundleUrl + "1.0.0/*", GameConfig.GetConfigPublic().DomainConfig.AssetBundleUrl);
            }
            finally
            {
                Application.version = version;
            }
        }

        [Fact]
        public void ValidateUsername_WantsALetterFirstAndADigitLast()
        {
            Assert.True(ObroTor.AppUtils.ValidateUsername("player7"));
            Assert.False(ObroTor.AppUtils.ValidateUsername("player"));
            Assert.False(ObroTor.AppUtils.ValidateUsername("7player7"));
            Assert.False(ObroTor.AppUtils.ValidateUsername("play er7"));
        }

        [Fact]
        public void MiniJson_RoundTripsNestedObject()
        {
            string json = "{\"name\":\"a\\\"b\",\"n\":12,\"f\":1.5,\"ok\":true,\"none\":null,\"list\":[1,{\"x\":[]}]}";

            var parsed = (Dictionary<string, object>)MiniJSON.Json.Deserialize(json);

            Assert.Equal("a\"b", parsed["name"]);
            // Whole numbers parse as long and decimals as double.
            Assert.Equal(12L, parsed["n"]);
            Assert.Equal(1.5, parsed["f"]);
            Assert.Equal(true, parsed["ok"]);
            Assert.Null(parsed["none"]);
            var inner = (Dictionary<string, object>)((List<object>)parsed["list"])[1];
            Assert.Empty((List<object>)inner["x"]);
            // Serializing the parsed result reproduces the input text exactly, including the
            // escaped quote and the empty list.
            Assert.Equal(json, MiniJSON.Json.Serialize(parsed));
            // Truncated input returns null instead of throwing.
            Assert.Null(MiniJSON.Json.Deserialize("{\"a\":"));
        }

        [Fact]
        public void BDontDestroySingleton_KeepsFirstInstance_AndDestroysSecond()
        {
            // Clears any instance left from before, so "first" becomes the instance; the call at
            // the end clears it again for later tests.
            ProbeSingleton.OnSingletonDestroyed();
            var first = new GameObject("first").AddComponent<ProbeSingleton>();
            var second = new GameObject("second").AddComponent<ProbeSingleton>();

            Assert.Same(first, ProbeSingleton.Instance);
            // The duplicate component is destroyed, and its object is removed from the scene
            // roots.
            Assert.True(second == null);
            Assert.DoesNotContain(Engine.RootObjects, g => g.name == "second");
            ProbeSingleton.OnSingletonDestroyed();
        }

        [Fact]
        public void Swipe_MovesSwipeControllerToNextPanel()
        {
            var root = new GameObject("Pages");
            List<Transform> panels = Enumerable.Range(0, 3).Select(i =>
            {
                var page = new GameObject("Page" + i);
                page.transform.SetParent(root.transform);
                page.SetActive(i == 0);
                return page.transform;
            }).ToList();
            new GameObject("Input").AddComponent<SwipeDetector>();
            var controller = root.AddComponent<SwipeController>();
            controller.SetPanelsToSwipe(panels);

            // The press starts at x 600, moves to x 350 (250 pixels to the left) one step later,
            // and is then released.
            Input.mousePosition = new Vector3(600, 300, 0);
            Input.MouseButtons[0] = true;
            Engine.Step();
            Input.mousePosition = new Vector3(350, 300, 0);
            Engine.Step();
            Input.MouseButtons[0] = false;
            // Half a second lets the paging movement finish before the panels are checked.
            Engine.Run(0.5f);

            Assert.False(panels[0].gameObject.activeSelf);
            Assert.True(panels[1].gameObject.activeSelf);
            // The new panel is active and rests at its local origin.
            Assert.Equal(Vector3.zero, panels[1].localPosition);
        }
    }
}
