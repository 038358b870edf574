/*
 * Translates document categories in both directions between the internal Garmedor.Acmp.Data enum
 * and the TDocumentCategory_V1 enum that the public API exposes. Both switches cover the same five
 * members, KBArticle, License, Client, Asset and Contract, so converting a value one way and back
 * returns the starting value.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    internal static class DocumentCategoryConversion
    {
        /// <summary>
        /// Each case maps to the member of the same name, so the numbers behind the two enums need
        /// not match. Any value outside the five handled members throws InvalidOperationException,
        /// for example an integer cast to the enum that matches no named member.
        /// </summary>
        public static TDocumentCategory_V1 ToTDocumentCategory_V1(this Garmedor.Acmp.Data.DocumentCategory value)
        {
            switch (value)
            {
                case Garmedor.Acmp.Data.DocumentCategory.KBArticle:
                    return TDocumentCategory_V1.KBArticle;
                case Garmedor.Acmp.Data.DocumentCategory.License:
                    return TDocumentCategory_V1.License;
                case Garmedor.Acmp.Data.DocumentCategory.Client:
                    return TDocumentCategory_V1.Client;
                case Garmedor.Acmp.Data.DocumentCategory.Asset:
                    return TDocumentCategory_V1.Asset;
                case Garmedor.Acmp.Data.DocumentCategory.Contract:
                    return TDocumentCategory_V1.Contract;
                default:
                    throw new InvalidOperationException();
            }
        }

        public static Garmedor.Acmp.Data.DocumentCategory ToDocumentCategory(this TDocumentCategory_V1 value)
        {
            switch (value)
            {
                case TDocumentCategory_V1.KBArticle:
                    return Garmedor.Acmp.Data.DocumentCategory.KBArticle;
                case TDocumentCategory_V1.License:
                    return Garmedor.Acmp.Data.DocumentCategory.License;
                case TDocumentCategory_V1.Client:
                    return Garmedor.Acmp.Data.DocumentCategory.Client;
                case TDocumentCategory_V1.Asset:
                    return Garmedor.Acmp.Data.DocumentCategory.Asset;
                case TDocumentCategory_V1.Contract:
                    return Garmedor.Acmp.Data.DocumentCategory.Contract;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
