/*
 * Exposes a select method for design-time data binding that returns the caller's list of extremes
 * as the same object, unfiltered.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALVERO.GovIndSchReport
{
  [DataObject]
  class CData
  {
    [DataObjectMethodAttribute(DataObjectMethodType.Select, false)]
    public IList<CExtreme> GetTable( List<CExtreme> Extremes )
    {
      return Extremes;
    }
  }
}
