/*
 * Each test launches the main-launcher activity through the stub device, then checks either its
 * web view setup or how it handles keys, including the confirmation dialog that decides whether
 * Back finishes it.
 */
using Android.App;
using Android.Views;
using Xunit;

namespace chkakao.Tests
{
	public class Activity1Tests
	{
		[Fact]
		public void LauncherShowsTheWebApp ()
		{
			var activity = (Activity1) Activity.Launch ();
			Assert.Equal ("http://webapp.example/chkakao/main.php", activity.webView1.Url);
			Assert.True (activity.webView1.Settings.JavaScriptEnabled);
			Assert.NotNull (activity.webView1.WebViewClient);
		}

		[Fact]
		public void BackAsksBeforeClosing ()
		{
			var activity = Activity.Launch ();
			Assert.True (activity.OnKeyDown (Keycode.Back, new KeyEvent ()));
			Assert.Equal ("確認: アプリケーションを終了しますか？ [NO] [Ok]", activity.ToString ());
			activity.Dialog.Click ("NO");
			Assert.False (activity.IsFinishing);
			// Back is pressed again because clicking NO cleared the activity's dialog, so a new
			// dialog must be shown before Ok can be clicked.
			activity.OnKeyDown (Keycode.Back, new KeyEvent ());
			activity.Dialog.Click ("Ok");
			Assert.True (activity.IsFinishing);
		}

		[Fact]
		public void OtherKeysKeepTheDefault ()
		{
			var activity = Activity.Launch ();
			Assert.False (activity.OnKeyDown (Keycode.Menu, new KeyEvent ()));
			Assert.Null (activity.Dialog);
		}
	}
}
