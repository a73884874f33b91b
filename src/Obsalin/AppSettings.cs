using System.Diagnostics;
namespace Obsalin
{
    public class AppSettings
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ap;//PhoneFormat
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string aq;//FilterPhoneInitial
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ar;//Username
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string at;//Password
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool au;//IsSaveOnlyHasPhone
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int av;//IntervalListMin
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int aw;//IntervalListMax
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int ax;//IntervalNextPageMin
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int ay;//IntervalNextPageMax
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int az;//IntervalDetailMin
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int ba;//IntervalDetailMax
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string bb;//FilterUrls

        #region Properties


        public string PhoneFormat
        {
            get
            {
                return this.ap;
            }
            set
            {
                this.ap = value;
            }
        }
        public string FilterPhoneInitial
        {
            get
            {
                return this.aq;
            }
            set
            {
                this.aq = value;
            }
        }
        public string Username
        {
            get
            {
                return this.ar;
            }
            set
            {
                this.ar = value;
            }
        }
        public string Password
        {
            get
            {
                return this.at;
            }
            set
            {
                this.at = value;
            }
        }
        public bool IsSaveOnlyHasPhone
        {
            get
            {
                return this.au;
            }
            set
            {
                this.au = value;
            }
        }
        public int IntervalListMin
        {
            get
            {
                return this.av;
            }
            set
            {
                this.av = value;
            }
        }
        public int IntervalListMax
        {
            get
            {
                return this.aw;
            }
            set
            {
                this.aw = value;
            }
        }
        public int IntervalNextPageMin
        {
            get
            {
                return this.ax;
            }
            set
            {
                this.ax = value;
            }
        }
        public int IntervalNextPageMax
        {
            get
            {
                return this.ay;
            }
            set
            {
                this.ay = value;
            }
        }
        public int IntervalDetailMin
        {
            get
            {
                return this.az;
            }
            set
            {
                this.az = value;
            }
        }
        public int IntervalDetailMax
        {
            get
            {
                return this.ba;
            }
            set
            {
                this.ba = value;
            }
        }
        public string FilterUrls
        {
            get
            {
                return this.bb;
            }
            set
            {
                this.bb = value;
            }
        }
        #endregion

        public AppSettings()
        {
            Username = "";
            Password = "";
            PhoneFormat = Module1.SERT("", 19850175);
            FilterPhoneInitial = Module1.SERT("\uD850", 1327093864);
            IsSaveOnlyHasPhone = false;
            IntervalListMin = 1;
            IntervalListMax = 5;
            IntervalNextPageMin = 1;
            IntervalNextPageMax = 5;
            IntervalDetailMin = 1;
            IntervalDetailMax = 5;
            FilterUrls = Module1.SERT("", 1513539891);
        }
    }
}
