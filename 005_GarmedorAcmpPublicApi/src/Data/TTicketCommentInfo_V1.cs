/*
 * Carries a ticket comment summary in the public API shape and turns it into the domain
 * TicketCommentInfo through an implicit conversion. The flags and the creation date are nullable
 * here, so an absent value can be told apart from false or a default date. The conversion flattens
 * each null to its default. The ShouldSerialize methods let a serializer that honours that naming
 * convention leave unset values out of the output.
 */
using System;
using System.Collections.Generic;

using Garmedor.Acmp;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketCommentInfo_V1 : TPublicAPIBaseData
    {
        /// <summary>
        /// A null source yields null. Otherwise ID becomes Id and each nullable value is flattened:
        /// a missing IsPublic becomes false and a missing CreationDate becomes DateTime.MinValue.
        /// </summary>
        public static implicit operator TicketCommentInfo(TTicketCommentInfo_V1 right)
        {
            if (right == null) return null;
            var result = new TicketCommentInfo()
            {
                Id = right.ID,
                CreationDate = right.CreationDate.GetValueOrDefault(),
                Creator = right.Creator,
                IsExternal = right.IsExternal.GetValueOrDefault(),
                IsPublic = right.IsPublic.GetValueOrDefault(),
                IsVisibleForWeb = right.IsVisibleForWeb.GetValueOrDefault(),
                PreviewText = right.PreviewText,
                PreviewTextIsTruncated = right.PreviewTextIsTruncated.GetValueOrDefault(),
                TicketID = right.TicketID,
            };
            return result;
        }
        
        public AcmpGuid ID { get; set; }
        public AcmpGuid TicketID { get; set; }
        public string PreviewText { get; set; }
        public bool? PreviewTextIsTruncated { get; set; }
        public TContactInfo_V1 Creator { get; set; }
        public DateTime? CreationDate { get; set; }
        public bool? IsExternal { get; set; }
        public bool? IsPublic { get; set; }
        public bool? IsVisibleForWeb { get; set; }

        /// <summary>
        /// Each ShouldSerialize method below returns false while its property is null, so the
        /// property is left out rather than written as null.
        /// </summary>
        public bool ShouldSerializePreviewTextIsTruncated()
        {
            return PreviewTextIsTruncated.HasValue;
        }
        public bool ShouldSerializeCreationDate()
        {
            return CreationDate.HasValue;
        }

        public bool ShouldSerializeIsExternal()
        {
            return IsExternal.HasValue;
        }

        public bool ShouldSerializeIsPublic()
        {
            return IsPublic.HasValue;
        }

        public bool ShouldSerializeIsVisibleForWeb()
        {
            return IsVisibleForWeb.HasValue;
        }
    }
}
