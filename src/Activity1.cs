/*
 * Shows a remote page in a single WebView with JavaScript enabled, and turns the Back key into a
 * confirmation dialog. Only the dialog's Ok choice closes the activity.
 */
#region Using Directives

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;

#endregion


namespace chkakao
{
	[Activity (Label = "chkakao", MainLauncher = true)]
	public class Activity1 : Activity
	{
		public WebView webView1;
		
		protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // レイアウトファイルの名前
            SetContentView (Resource.Layout.Main);
			
			// This lookup needs SetContentView to run first, because the id is searched in the
			// inflated layout.
			webView1 = FindViewById<WebView> (Resource.Id.webView1);
			//WebSettingsの取得
			WebSettings websettings = webView1.Settings;
			//JavaScriptの有効化
			websettings.JavaScriptEnabled = true;
			
			//WebViewのsetWebViewClientメソッド。
		 	webView1.SetWebViewClient (new WebViewClient());
			
			//contentsのURLをwebviewでload
			webView1.LoadUrl("http://webapp.example/chkakao/main.php");
			
		}
		
		public override bool OnKeyDown(Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
        {
            if (keyCode == Android.Views.Keycode.Back)
            {
                // 確認ダイアログ表示
                Android.App.AlertDialog.Builder alertDialog = new Android.App.AlertDialog.Builder(this);
                alertDialog.SetTitle("確認");
                alertDialog.SetMessage("アプリケーションを終了しますか？");
                // The positive button carries the "NO" label and only dismisses the dialog. The
                // negative "Ok" button ends the activity.
                alertDialog.SetPositiveButton("NO", (sender, args) =>
                {
                    // 何もしない
                    return;
                });
                alertDialog.SetNegativeButton("Ok", (sender, args) =>
                {
                    Finish();
                });
                alertDialog.Show();
                // Returning true consumes Back, so the activity stays open until the user answers.
                // Back never steps through WebView history.
                return true;
            }
 
            return base.OnKeyDown(keyCode, e);
        }
	}
}
