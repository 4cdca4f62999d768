/*
 * Exercises the title scene: the title in the device language, the back key that asks for an
 * interstitial and quits, plugin calls logged as android lines, and a recommend popup built from
 * downloaded JSON and images. For the popup, OpenTitleWith starts a RecommendServer, which points
 * HTTP_PROXY at itself, then starts the title and waits, so the downloads made in that window are
 * answered from the dictionary that Recommend builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Theory]
	[InlineData (true, "すたーと", "txTitle")]
	[InlineData (false, "Start", "txTitleInEn")]
	public void TitleIsInTheDeviceLanguagePlaysBgmAndStartOpensStageSelect (bool japanese, string start, string sprite)
	{
		// The boolean passed to Game.Start picks the device language; 3.1 s runs past the splash's
		// three seconds.
		Game.Start ("splash", japanese);
		Game.Run ("wait 3.1");
		Assert.Equal ("title", Game.Scene);
		Assert.Equal (start, Game.Find ("lblStart").guiText.text);
		Assert.Equal (sprite, Game.Find ("title").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Contains ("sound: bgm", Game.Lines);
		Game.Run ("click lblStart");
		Assert.Equal ("stageselect", Game.Scene);
	}

	[Fact]
	public void BackOnTitleAsksForTheInterstitialAndQuitsWhenItFails ()
	{
		Game.Start ("title");
		// With no interstitial served, the scene logs quit and the host stops.
		Game.Run ("wait 0.1", "key Escape");
		Assert.Contains ("ad: interstitial YOUR_INTERSTITIAL_SPOT_ID", Game.Lines);
		Assert.Contains ("quit", Game.Lines);
		Assert.True (Host.Stopped);
	}

	[Fact]
	public void GameFeatIsActivatedAtStartAndShownOnATap ()
	{
		Game.Start ("title");
		Game.Run ("wait 0.1", "click btnGamefeat");
		Assert.Contains ("android: jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin.activateGF(com.unity3d.player.UnityPlayerActivity, False, True, True)", Game.Lines);
		Assert.Contains ("android: jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(com.unity3d.player.UnityPlayerActivity)", Game.Lines);
	}

	/// <summary>
	/// Maps request paths to response bodies: the JSON places the base, OK and cancel images by
	/// fractional position and size and gives one store link per platform, and all three image
	/// paths return the same PNG.
	/// </summary>
	static Dictionary<string, byte[]> Recommend ()
	{
		byte[] png = File.ReadAllBytes (Path.Combine (AppContext.BaseDirectory, "Resources/Textures/btnLine.png"));
		string json = "{\"baseimg\":{\"path\":\"http://recommend.example/base.png\",\"x\":0.5,\"y\":0.5,\"w\":0.8,\"h\":0.5},"
			+ "\"okimg\":{\"path\":\"http://recommend.example/ok.png\",\"x\":0.75,\"y\":0.25,\"w\":0.2,\"h\":0.125},"
			+ "\"cancelimg\":{\"path\":\"http://recommend.example/cancel.png\",\"x\":0.25,\"y\":0.25,\"w\":0.2,\"h\":0.125},"
			+ "\"links\":{\"android\":\"http://play.example/app\",\"ios\":\"http://ios.example/app\",\"kindle\":\"http://kindle.example/app\"}}";
		return new Dictionary<string, byte[]> {
			{ "/sp-products/recommend/data.json", Encoding.UTF8.GetBytes (json) },
			{ "/base.png", png }, { "/ok.png", png }, { "/cancel.png", png }
		};
	}

	static void OpenTitleWith (Dictionary<string, byte[]> files, string maker = null)
	{
		// The server and HTTP_PROXY live only inside this block, so every download must finish
		// within the 0.1 s wait.
		using (new RecommendServer (files)) {
			Game.Start ("title");
			// Set after the scene starts but before the wait; null expects the android link, the
			// other maker the kindle one.
			Host.SetAndroidStatic ("android.os.Build", "MANUFACTURER", maker);
			Game.Run ("wait 0.1");
		}
	}

	[Theory]
	[InlineData (null, "url: http://play.example/app")]
	[InlineData ("Amazon", "url: http://kindle.example/app")]
	public void RecommendPopupIsBuiltFromItsDownloadsAndOkOpensTheStoreAndClosesIt (string maker, string url)
	{
		OpenTitleWith (Recommend (), maker);
		GameObject ok = Game.Find ("btnOK");
		// Downloaded textures carry their URL as name, which shows which image went to which
		// object.
		Assert.Equal ("http://recommend.example/ok.png", ok.guiTexture.texture.name);
		Assert.Equal ("http://recommend.example/base.png", Game.Find ("txBase").guiTexture.texture.name);
		Assert.Equal (0.75f, ok.transform.localPosition.x);
		Assert.Equal (0.25f, ok.transform.localPosition.y);
		Assert.Equal (20f, ok.GetComponent<guiTextureSizeFixer> ().sizePer160);
		Game.Run ("click btnOK");
		Assert.Contains (url, Game.Lines);
		Assert.Null (Game.Find ("WindowRecommend"));
	}

	[Fact]
	public void RecommendCancelClosesThePopup ()
	{
		OpenTitleWith (Recommend ());
		Game.Run ("click btnCancel");
		Assert.DoesNotContain (Game.Lines, l => l.StartsWith ("url:"));
		Assert.Null (Game.Find ("WindowRecommend"));
	}

	[Fact]
	public void FailedRecommendDownloadRemovesTheLoader ()
	{
		// An empty map answers every request with 404, so the loader and popup are expected gone.
		OpenTitleWith (new Dictionary<string, byte[]> ());
		Assert.DoesNotContain (Host.Objects, o => o.name == "HGAdLoader" || o.name == "WindowRecommend");
	}

	// The proxy that HTTP_PROXY points WWW at while it lives: serves files by the path asked for.
	sealed class RecommendServer : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system choose a free loopback port, read back from LocalEndpoint once
		/// started.
		/// </summary>
		readonly TcpListener listener = new TcpListener (IPAddress.Loopback, 0);

		public RecommendServer (Dictionary<string, byte[]> files)
		{
			listener.Start ();
			Environment.SetEnvironmentVariable ("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			// Serves one request per connection on a background thread so it cannot keep the test
			// process alive; Stop in Dispose makes the blocked AcceptTcpClient throw
			// SocketException, ending the loop.
			new Thread (() => {
				try {
					while (true) {
						using (TcpClient client = listener.AcceptTcpClient ())
						using (NetworkStream stream = client.GetStream ()) {
							StreamReader reader = new StreamReader (stream);
							// Through a proxy the request line carries an absolute URL, so
							// AbsolutePath drops the host and each image is looked up by its path
							// alone.
							string path = new Uri (reader.ReadLine ().Split (' ') [1]).AbsolutePath;
							// Reads past the headers up to the blank line that ends them; ReadLine
							// strips each CRLF.
							while (reader.ReadLine () != "") {
							}
							byte[] body;
							bool found = files.TryGetValue (path, out body);
							// A missing path still gets an empty body, so the 404 carries
							// Content-Length 0.
							body = body ?? new byte[0];
							// Connection: close with an exact length tells the client the response
							// ends here, matching the one-request-per-connection loop.
							stream.Write (Encoding.ASCII.GetBytes ((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
							stream.Write (body);
						}
					}
				} catch (SocketException) {
				}
			}) { IsBackground = true }.Start ();
		}

		public void Dispose ()
		{
			// Clears the proxy before stopping the listener so later requests are not sent to a
			// closed port.
			Environment.SetEnvironmentVariable ("HTTP_PROXY", null);
			listener.Stop ();
		}
	}
}
