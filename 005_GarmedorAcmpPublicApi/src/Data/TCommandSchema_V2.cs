using System;

namespace Garmedor.Acmp.PublicApi.Data {
/// <summary>
/// class CommandSchema
/// </summary>
[Serializable]
public class TCommandSchema_V2 {
  /// <summary>
  /// Property CommandName
  /// </summary>
  public string CommandName { get; set; }
  /// <summary>
  /// Property RequestSchema
  /// </summary>
  public string RequestSchema { get; set; }
  /// <summary>
  /// Property ResponseSchema
  /// </summary>
  public string ResponseSchema { get; set; }
}
}
