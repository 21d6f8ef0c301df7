/*
 * Seat count for one kind of machine, serialized as the XML attributes Quantity and Unlimited;
 * when Unlimited is true, the CRM checks ignore Quantity entirely.
 */
using System;
using System.Xml.Serialization;

namespace GaldeNix.License.Core
{
  [Serializable]
  public class MachineLicense
  {
    private int _Quantity = 0;
    private bool _Unlimited = false;

    public MachineLicense()
    {
    }

    public MachineLicense(bool Unlimited, int Quantity)
    {
      _Unlimited = Unlimited;
      _Quantity = Quantity;
    }

    [XmlAttribute]
    public int Quantity
    {

      get { return _Quantity; }
      set { _Quantity = value; }
    }
    [XmlAttribute]
    public bool Unlimited
    {
      get
      { return _Unlimited; }
      set
      { _Unlimited = value; }
    }
  }
}
