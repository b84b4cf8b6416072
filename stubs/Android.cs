// Stand-in for the Android device and its Mono.Android classes: only the members that the app
// calls. It renders and fetches nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public class ActivityAttribute : Attribute
	{
		public string Label;
		public bool MainLauncher;
	}

	public class Activity : Context
	{
		List<View> views;
		public AlertDialog.Builder Dialog;
		public bool IsFinishing;

		protected virtual void OnCreate (Bundle bundle)
		{
		}

		public static Activity Launch ()
		{
			var activity = (Activity) Activator.CreateInstance (typeof (Activity).Assembly.GetTypes ()
				.First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true));
			activity.OnCreate (null);
			return activity;
		}

		Type Resource (string kind) => GetType ().Assembly.GetType (GetType ().Namespace + ".Resource+" + kind);

		public void SetContentView (int layoutResID)
		{
			string name = Resource ("Layout").GetFields ().First (f => (int) f.GetValue (null) == layoutResID).Name;
			XNamespace android = "http://schemas.android.com/apk/res/android";
			views = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Resources", "layout", name + ".axml"))
				.Descendants ().Select (e =>
				{
					var view = (View) Activator.CreateInstance (typeof (View).Assembly.GetTypes ().First (t => t.Name == e.Name.LocalName));
					string id = (string) e.Attribute (android + "id");
					if (id != null)
						view.Id = (int) Resource ("Id").GetField (id.Substring (id.IndexOf ('/') + 1)).GetValue (null);
					return view;
				}).ToList ();
		}

		public T FindViewById<T> (int id) where T : View => views.OfType<T> ().FirstOrDefault (v => v.Id == id);

		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;

		/// <summary>
		/// Finish only sets IsFinishing here, whereas on Android it ends the activity and runs
		/// lifecycle callbacks such as OnDestroy.
		/// </summary>
		public void Finish () => IsFinishing = true;

		// The screen: that the app finished, the dialog shown, or the content view.
		public override string ToString ()
		{
			string label = GetType ().GetCustomAttribute<ActivityAttribute> ().Label;
			return IsFinishing ? label + " finished" : Dialog != null ? Dialog.ToString () : $"{label}: {views[0]}";
		}
	}

	public class AlertDialog
	{
		public class Builder
		{
			readonly Activity activity;
			string title, message;
			readonly Dictionary<string, EventHandler<DialogClickEventArgs>> buttons = new ();

			public Builder (Context context) => activity = (Activity) context;
			public void SetTitle (string title) => this.title = title;
			public void SetMessage (string message) => this.message = message;
			public void SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => buttons[text] = handler;
			public void SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => buttons[text] = handler;
			/// <summary>
			/// Show only records this builder as the activity's dialog and draws nothing, whereas
			/// on Android it creates and displays the dialog.
			/// </summary>
			public void Show () => activity.Dialog = this;

			// Clicks the button with this text, if there is one.
			public bool Click (string text)
			{
				if (!buttons.TryGetValue (text, out var handler))
					return false;
				activity.Dialog = null;
				handler (this, new DialogClickEventArgs ());
				return true;
			}

			public override string ToString () => $"{title}: {message} [{string.Join ("] [", buttons.Keys)}]";
		}
	}

	public static class Device
	{
		public static void Main ()
		{
			var activity = Activity.Launch ();
			Console.WriteLine (activity);
			for (string line; !activity.IsFinishing && (line = Console.ReadLine ()) != null; Console.WriteLine (activity))
				if (activity.Dialog == null || !activity.Dialog.Click (line))
					activity.OnKeyDown (Enum.Parse<Keycode> (line), new KeyEvent ());
		}
	}
}

namespace Android.Content
{
	public class Context
	{
	}

	public class DialogClickEventArgs : EventArgs
	{
	}
}

namespace Android.Content.PM
{
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}

namespace Android.Views
{
	public enum Keycode
	{
		Back = 4,
		Menu = 82
	}

	public class KeyEvent
	{
	}

	public class View
	{
		public int Id;
	}
}

namespace Android.Webkit
{
	public class WebView : Android.Views.View
	{
		public WebSettings Settings = new ();
		public WebViewClient WebViewClient;
		public string Url;

		public void SetWebViewClient (WebViewClient client) => WebViewClient = client;
		/// <summary>
		/// LoadUrl only stores the address here and fetches nothing, unlike Android's WebView,
		/// which loads and renders the page.
		/// </summary>
		public void LoadUrl (string url) => Url = url;
		public override string ToString () => $"WebView {Url} (JavaScript {(Settings.JavaScriptEnabled ? "on" : "off")})";
	}

	public class WebSettings
	{
		public bool JavaScriptEnabled;
	}

	public class WebViewClient
	{
	}
}

namespace Android.Widget
{
}
