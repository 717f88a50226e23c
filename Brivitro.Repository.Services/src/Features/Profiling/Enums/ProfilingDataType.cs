/*
 * Turns profiling type codes, which are stored as strings, into a small enum that tags profiled
 * column values.
 */
namespace Brivitro.Repository.Services.Features.Profiling.Enums
{
  public static class ProfilingDataType
  {
    public enum ProfilingDataTypeEnum
    {
      Numeric,
      String,
      Datetime,
      Date,
      Bool,
      Unknown,
      Time
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so null, lower-case or unlisted codes such as "int"
    /// return Unknown.
    /// </summary>
    public static ProfilingDataTypeEnum StringToType(string type)
    {
      switch (type)
      {
        case "INT":
        case "FLOAT":
        case "REAL":
          return ProfilingDataTypeEnum.Numeric;
        case "DATE":
          return ProfilingDataTypeEnum.Date;
        case "DATETIME":
          return ProfilingDataTypeEnum.Datetime;
        case "TIME":
          return ProfilingDataTypeEnum.Time;
        case "STRING_C":
        case "STRING":
          return ProfilingDataTypeEnum.String;
        case "BOOL":
          return ProfilingDataTypeEnum.Bool;
        default:
          return ProfilingDataTypeEnum.Unknown;
      }
    }
  }
}
