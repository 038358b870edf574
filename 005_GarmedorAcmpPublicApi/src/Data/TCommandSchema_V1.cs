using System;

namespace Garmedor.Acmp.PublicApi.Data {
/// <summary>
/// class CommandSchema
/// </summary>
[Serializable]
public class TCommandSchema_V1 {
  /// <summary>
  /// Property CommandName
  /// </summary>
  public string CommandName { get; set; }
  /// <summary>
  /// Property Schema
  /// </summary>
  public string Schema { get; set; }
}
}
