/*
 * Converts document sources between the internal Garmedor.Acmp.Data enum and the public
 * TDocumentSource_V1 enum, with one extension method per direction. Each method maps
 * FileRepository, FileLink, HyperLink and VirtualFile onto the member of the same name, so a round
 * trip keeps the value.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    internal static class DocumentSourceConversion
    {
        public static TDocumentSource_V1 ToTDocumentSource_V1(this Garmedor.Acmp.Data.DocumentSource value)
        {
            switch (value)
            {
                case Garmedor.Acmp.Data.DocumentSource.FileRepository:
                    return TDocumentSource_V1.FileRepository;
                case Garmedor.Acmp.Data.DocumentSource.FileLink:
                    return TDocumentSource_V1.FileLink;
                case Garmedor.Acmp.Data.DocumentSource.HyperLink:
                    return TDocumentSource_V1.HyperLink;
                case Garmedor.Acmp.Data.DocumentSource.VirtualFile:
                    return TDocumentSource_V1.VirtualFile;
                // Any other value has no public counterpart and raises InvalidOperationException
                // instead of taking a guessed source, for example an integer cast to the enum that
                // matches no named member.
                default:
                    throw new InvalidOperationException();
            }
        }


        public static Garmedor.Acmp.Data.DocumentSource ToDocumentSource(this TDocumentSource_V1 value)
        {
            switch (value)
            {
                case TDocumentSource_V1.FileRepository:
                    return Garmedor.Acmp.Data.DocumentSource.FileRepository;
                case TDocumentSource_V1.FileLink:
                    return Garmedor.Acmp.Data.DocumentSource.FileLink;
                case TDocumentSource_V1.HyperLink:
                    return Garmedor.Acmp.Data.DocumentSource.HyperLink;
                case TDocumentSource_V1.VirtualFile:
                    return Garmedor.Acmp.Data.DocumentSource.VirtualFile;
                default:
                    // The inbound direction follows the same strict rule: an unknown client value
                    // throws instead of taking a default.
                    throw new InvalidOperationException();
            }
        }
    }
}
