/*
 * Holds a product name, a licence flag and a list of integers. Only IsLicensed raises
 * PropertyChanged, and only when its value actually changes, so listeners are not told about edits
 * to Name or Bit.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Galrilin.Phoenix
{
    public class LicensedProduct : INotifyPropertyChanged
    {
        private bool _isLicensed;
        private List<int> bit = new List<int>();
        public string Name { get; set; }

        public bool IsLicensed
        {
            get { return _isLicensed; }
            set
            {
                if (value != _isLicensed)
                {
                    _isLicensed = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLicensed)));
                }
            }
        }

        public List<int> Bit
        {
            get { return bit; }
            set { bit = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
