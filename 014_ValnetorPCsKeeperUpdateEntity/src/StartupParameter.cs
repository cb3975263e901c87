/*
 * Bundle of string values handed over at start-up: session and user identity, login name and
 * password, a token, a SignalR connection value and twenty general-purpose extension slots. Every
 * property is a bare get/set over its own field, with no checks or links between them. The
 * constructor makes every string empty, so a fresh instance can be read field by field without
 * null checks.
 */
namespace Valnetor.PCsKeeper.Update.Entity
{
    public class StartupParameter
    {
        /// <summary>
        /// One backing field per property below. None is read or written anywhere except in its own
        /// property and the constructor.
        /// </summary>
        private string sId;
        private string userId;
        private string userName;
        private string loginName;
        private string passWord;
        private string token;
        private string signalRConnect;
        /// <summary>
        /// Twenty untyped slots. This class gives none of them a meaning, so what each holds is
        /// settled only between the code that fills the object and the code that reads it.
        /// </summary>
        private string extension1;
        private string extension2;
        private string extension3;
        private string extension4;
        private string extension5;
        private string extension6;
        private string extension7;
        private string extension8;
        private string extension9;
        private string extension10;
        private string extension11;
        private string extension12;
        private string extension13;
        private string extension14;
        private string extension15;
        private string extension16;
        private string extension17;
        private string extension18;
        private string extension19;
        private string extension20;

        /// <summary>
        /// Stored and returned unchanged. No format or length is enforced, and empty is the
        /// starting value.
        /// </summary>
        public string SId

        {
            
            get { return sId; }
            
            set { sId = value; }
        }

        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        public string LoginName
        {
            get
            {
                return loginName;
            }
            set
            {
                loginName = value;
            }
        }

        /// <summary>
        /// Kept as an ordinary string alongside the other values. The getter returns exactly what
        /// was set, with no encoding or masking applied in this class.
        /// </summary>
        public string PassWord
        {
            get
            {
                return passWord;
            }
            set
            {
                passWord = value;
            }
        }

        /// <summary>
        /// Set and read independently of LoginName and PassWord. The class keeps no tie between
        /// them, so a caller may fill any one, several or none.
        /// </summary>
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Any string is accepted, and nothing here checks that it can actually be used to connect.
        /// If it was never set, a reader gets the empty string from the constructor.
        /// </summary>
        public string SignalRConnect
        {
            get
            {
                return signalRConnect;
            }
            set
            {
                signalRConnect = value;
            }
        }

        /// <summary>
        /// Extension1 through Extension20 all follow one pattern: a settable string that starts
        /// empty and carries no meaning inside this class.
        /// </summary>
        public string Extension1
        {
            get
            {
                return extension1;
            }
            set
            {
                extension1 = value;
            }
        }

        public string Extension2
        {
            get
            {
                return extension2;
            }
            set
            {
                extension2 = value;
            }
        }

        public string Extension3
        {
            get
            {
                return extension3;
            }
            set
            {
                extension3 = value;
            }
        }

        public string Extension4
        {
            get
            {
                return extension4;
            }
            set
            {
                extension4 = value;
            }
        }

        public string Extension5
        {
            get
            {
                return extension5;
            }
            set
            {
                extension5 = value;
            }
        }

        public string Extension6
        {
            get
            {
                return extension6;
            }
            set
            {
                extension6 = value;
            }
        }

        public string Extension7
        {
            get
            {
                return extension7;
            }
            set
            {
                extension7 = value;
            }
        }

        public string Extension8
        {
            get
            {
                return extension8;
            }
            set
            {
                extension8 = value;
            }
        }

        public string Extension9
        {
            get
            {
                return extension9;
            }
            set
            {
                extension9 = value;
            }
        }

        /// <summary>
        /// The slots are independent: setting one leaves the others as they were. There is no
        /// indexer, so code that picks a slot by number must name the property directly.
        /// </summary>
        public string Extension10
        {
            get
            {
                return extension10;
            }
            set
            {
                extension10 = value;
            }
        }

        public string Extension11
        {
            get
            {
                return extension11;
            }
            set
            {
                extension11 = value;
            }
        }

        public string Extension12
        {
            get
            {
                return extension12;
            }
            set
            {
                extension12 = value;
            }
        }

        public string Extension13
        {
            get
            {
                return extension13;
            }
            set
            {
                extension13 = value;
            }
        }

        public string Extension14
        {
            get
            {
                return extension14;
            }
            set
            {
                extension14 = value;
            }
        }

        public string Extension15
        {
            get
            {
                return extension15;
            }
            set
            {
                extension15 = value;
            }
        }

        public string Extension16
        {
            get
            {
                return extension16;
            }
            set
            {
                extension16 = value;
            }
        }

        public string Extension17
        {
            get
            {
                return extension17;
            }
            set
            {
                extension17 = value;
            }
        }

        public string Extension18
        {
            get
            {
                return extension18;
            }
            set
            {
                extension18 = value;
            }
        }

        public string Extension19
        {
            get
            {
                return extension19;
            }
            set
            {
                extension19 = value;
            }
        }

        /// <summary>
        /// Last slot. Adding another needs a field, a property and a matching constructor line;
        /// without that line the new field would start as null, unlike the rest.
        /// </summary>
        public string Extension20
        {
            get
            {
                return extension20;
            }
            set
            {
                extension20 = value;
            }
        }

        /// <summary>
        /// Sets all twenty-seven fields to empty so a new instance never returns null. If a caller
        /// later assigns null through a setter, that null is stored and returned as is.
        /// </summary>
        public StartupParameter()
        {
            // The order of these assignments does not matter, since none reads another field.
            sId = string.Empty;
            userId = string.Empty;
            userName = string.Empty;
            loginName = string.Empty;
            passWord = string.Empty;
            token = string.Empty;
            signalRConnect = string.Empty;
            extension1 = string.Empty;
            extension2 = string.Empty;
            extension3 = string.Empty;
            extension4 = string.Empty;
            extension5 = string.Empty;
            extension6 = string.Empty;
            extension7 = string.Empty;
            extension8 = string.Empty;
            extension9 = string.Empty;
            extension10 = string.Empty;
            extension11 = string.Empty;
            extension12 = string.Empty;
            extension13 = string.Empty;
            extension14 = string.Empty;
            extension15 = string.Empty;
            extension16 = string.Empty;
            extension17 = string.Empty;
            extension18 = string.Empty;
            extension19 = string.Empty;
            extension20 = string.Empty;
        }
    }
}
