/*
 * Holds one record of sensor, parameter, value, date and colour, each kept as a string without
 * validation.
 */
namespace ZALVERO.GovIndSchReport
{
  class CExtreme
  {
    public string Sensor { get; set; }

    public string Parameter { get; set; }

    public string Value { get; set; }

    public string Date { get; set; }

    public string Colour { get; set; }
    
    public CExtreme()
    {

    }
  }
}
