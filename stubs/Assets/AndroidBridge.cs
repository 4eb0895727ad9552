// Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass): only the calls
// the game's scripts make, for sharing text through an intent chooser. There is no device; the
// share that would open is printed through Debug.Log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private const string IntentClass = "android.content.Intent";
        private const string ActionSend = "android.intent.action.SEND";
        private const string ActionChooser = "android.intent.action.CHOOSER";
        private const string ExtraSubject = "android.intent.extra.SUBJECT";
        private const string ExtraText = "android.intent.extra.TEXT";
        private const string ExtraIntent = "android.intent.extra.INTENT";
        private const string ExtraTitle = "android.intent.extra.TITLE";

        private static AndroidJavaObject currentActivity;

        private readonly string className;
        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        private string action;
        private string type;

        /// <summary>
        /// The args are ignored here, unlike Unity, which passes them to the Java constructor, so
        /// new AndroidJavaObject("android.content.Intent", action) sets no action in this stub.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public T Call<T>(string method, params object[] args)
        {
            return (T)Invoke(method, args);
        }

        public void Call(string method, params object[] args)
        {
            Invoke(method, args);
        }

        public T GetStatic<T>(string field)
        {
            if (className == IntentClass)
            {
                switch (field)
                {
                    case "ACTION_SEND":
                        return (T)(object)ActionSend;
                    case "EXTRA_SUBJECT":
                        return (T)(object)ExtraSubject;
                    case "EXTRA_TEXT":
                        return (T)(object)ExtraText;
                }
            }
            if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity")
            {
                if (currentActivity == null)
                {
                    currentActivity = new AndroidJavaObject("android.app.Activity");
                }
                return (T)(object)currentActivity;
            }
            // Any other static field throws in this stub, while Unity reads any public static
            // field of the Java class.
            throw new NotSupportedException("No static field " + className + "." + field + " in the stand-in");
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            if (className == IntentClass && method == "createChooser")
            {
                AndroidJavaObject chooser = new AndroidJavaObject(IntentClass);
                chooser.action = ActionChooser;
                chooser.extras[ExtraIntent] = args[0];
                chooser.extras[ExtraTitle] = args[1];
                return (T)(object)chooser;
            }
            throw new NotSupportedException("No static method " + className + "." + method + " in the stand-in");
        }

        private object Invoke(string method, object[] args)
        {
            if (className == IntentClass)
            {
                switch (method)
                {
                    case "setAction":
                        action = (string)args[0];
                        return this;
                    case "setType":
                        type = (string)args[0];
                        return this;
                    case "putExtra":
                        extras[(string)args[0]] = args[1];
                        return this;
                }
            }
            if (className == "android.app.Activity" && method == "startActivity")
            {
                StartActivity((AndroidJavaObject)args[0]);
                return null;
            }
            // Other methods throw here, whereas Unity calls any Java method of the object, such as
            // Intent.addFlags.
            throw new NotSupportedException("No method " + className + "." + method + " in the stand-in");
        }

        private static void StartActivity(AndroidJavaObject intent)
        {
            if (intent.action == ActionChooser && intent.extras.TryGetValue(ExtraIntent, out object inner))
            {
                AndroidJavaObject shared = (AndroidJavaObject)inner;
                Debug.Log("Share chooser \"" + intent.Extra(ExtraTitle) + "\" would open to send "
                    + shared.type + " (" + shared.action + "): subject \"" + shared.Extra(ExtraSubject)
                    + "\", text \"" + shared.Extra(ExtraText) + "\"");
                return;
            }
            Debug.Log("Activity would start for intent " + intent.action);
        }

        private object Extra(string key)
        {
            return extras.TryGetValue(key, out object value) ? value : null;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
