/*
 * Maps an e-mail record field for field between the API type TEmail_V1 and the internal
 * Garmedor.Acmp.Data.Email, with ID pairing with the internal Id.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
  public class TEmail_V1
  {
    public AcmpGuid ID { get; set; }
    public DateTime? CreationDate { get; set; }
    public string Category { get; set; }
    public string Subject { get; set; }
    public string Recipient { get; set; }
    public string CC { get; set; }
    public string BCC { get; set; }
    public int ErrorCode { get; set; }
    public string ErrorMessage { get; set; }
    public DateTime? FirstErrorDate { get; set; }
    public DateTime? LastErrorDate { get; set; }
    public int Size { get; set; }

    /// <summary>
    /// A null API object converts to null instead of throwing.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.Email( TEmail_V1 right ) { var result = right == null ? null : new Garmedor.Acmp.Data.Email() { Id = right.ID, CreationDate = right.CreationDate, Category = right.Category, Subject = right.Subject, Recipient = right.Recipient, CC = right.CC, BCC = right.BCC, ErrorCode = right.ErrorCode, ErrorMessage = right.ErrorMessage, FirstErrorDate = right.FirstErrorDate, LastErrorDate = right.LastErrorDate, Size = right.Size }; return result; }
    /// <summary>
    /// There is no null check here, so converting a null internal Email dereferences it and throws
    /// NullReferenceException.
    /// </summary>
    public static implicit operator TEmail_V1( Garmedor.Acmp.Data.Email right ) { return new TEmail_V1() { ID = right.Id, CreationDate = right.CreationDate, Category = right.Category, Subject = right.Subject, Recipient = right.Recipient, CC = right.CC, BCC = right.BCC, ErrorCode = right.ErrorCode, ErrorMessage = right.ErrorMessage, FirstErrorDate = right.FirstErrorDate, LastErrorDate = right.LastErrorDate, Size = right.Size }; }
  }
}
