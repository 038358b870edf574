using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
	/* Class TAsset_V1 */

	/// <summary>
	/// Asset as it will be serialized by the public API.
	/// </summary>
	/// <remarks>
	/// As a public transfer object, it has a set of implicit conversion operators implemented.
	/// </remarks>
	[DataContract]
	[Description("Asset as it will be serialized by the public API")]
	public class TAsset_V1
	{
		#region Conversion Operators

        /// <summary>
        /// Converts an instance of this public transfer object to an ACMP transfer object.
        /// </summary>
        /// <returns>
        /// An ACMP transfer object with data from the given public API transfer object.
        /// </returns>
		public static implicit operator Asset(TAsset_V1 right)
		{
			// The SingleFieldValues, AssetLinks and DocumentLinks lists are treated as empty here
			// when they are null, so an incoming V1 record may omit any of them.
			// SingleFieldValues is handed on as a lazy sequence; the two link lists are copied at
			// once with ToList.
			var result = new Asset
			{
				Id = right.Id,
                Name = right.Name,

				InventoryNumber = right.InventoryNumber,
				AssetTypeId = right.AssetTypeId,
                AssetCollectionId = right.AssetCollectionId,
                AssetCollection = right.AssetCollection,
				
				Description = right.Description,
				Model = right.Model,
				SerialNumber = right.SerialNumber,
				AutoGenerateInventoryNumber = right.AutoGenerateInventoryNumber ?? default(bool),
				State = (right.AssetStateId?.IsNull ?? true) == false
					? new AssetState
					{
						Id = right.AssetStateId,
						Caption_de = right.AssetStateDE,
						Caption_en = right.AssetStateEN
					}
					: null,

                ContactId = right.ContactId,
                Contact = right.Contact,
				
				LocationId = right.LocationId,
                Location = right.Location,
				
				DepartmentId = right.DepartmentId,
                Department = right.Department,
				
				CostCenterId = right.CostCenterId,
                CostCenter = right.CostCenter,
				
				ManufacturerId = right.ManufacturerId,
                Manufacturer = right.Manufacturer,
				
				VendorId = right.VendorId,
                Vendor = right.Vendor,
				
				ServicePartnerId = right.ServicePartnerId,
                ServicePartner = right.ServicePartner,
				
				ContractId = right.ContractId,
                Contract = right.Contract,
				
				Finance = right.Finance,
				
				SingleFieldValues = right.SingleFieldValues?.Select(x => (CustomFieldValue) x) ?? Enumerable.Empty<CustomFieldValue>(),
                AssetLinks = right.AssetLinks?.Select(x => (AssetLink) x).ToList() ?? new List<AssetLink>(),
                DocumentLinks = right.DocumentLinks?.Select(x => (AssetDocumentLinkInfo) (AssetDocumentLink) x).ToList() ?? new List<AssetDocumentLinkInfo>(),
                IsLent = right.IsLent
            };

			// A state object is built only when AssetStateId is present and not IsNull. Otherwise
			// State is null, and any captions sent without an ID are dropped. For example,
			// AssetStateDE set with a null AssetStateId still gives a null State.
			return result;
		}

        /// <summary>
        /// Converts an instance of an ACMP transfer object to an instance of this public transfer object.
        /// </summary>
        /// <returns>
        /// An instance of this public transfer object with data from the given ACMP transfer object.
        /// </returns>
		public static implicit operator TAsset_V1(Asset right)
		{
			// SingleFieldValues always comes back as a list, empty when the asset has none.
			// AssetLinks and DocumentLinks stay null when the asset's lists are null. The state
			// captions AssetStateEN and AssetStateDE are not filled here; only AssetStateId is
			// copied from the asset's state.
			var result = new TAsset_V1
			{
				Id = right.Id,
                Name = right.Name,
                
				InventoryNumber = right.InventoryNumber,
                AssetType = right.AssetType?.FullPath,
				AssetTypeId = right.AssetTypeId,
                AssetStateId = right.State?.Id,
				Description = right.Description,
				Model = right.Model,
				SerialNumber = right.SerialNumber,
				AssetCollectionId = right.AssetCollectionId,
				AssetCollection = right.AssetCollection,
				AutoGenerateInventoryNumber = right.AutoGenerateInventoryNumber,

				ContactId = right.ContactId,
                Contact = right.Contact,
                
				LocationId = right.LocationId,
                Location = right.Location,
                
				DepartmentId = right.DepartmentId,
                Department = right.Department,
                
				CostCenterId = right.CostCenterId,
                CostCenter = right.CostCenter,
                
				ManufacturerId = right.ManufacturerId,
                Manufacturer = right.Manufacturer,
                
				VendorId = right.VendorId,
                Vendor = right.Vendor,
                
				ServicePartnerId = right.ServicePartnerId,
                ServicePartner = right.ServicePartner,
                
				ContractId = right.ContractId,
                Contract = right.Contract,

				Finance = right.Finance,
                                
				SingleFieldValues = right?.SingleFieldValues?
				                        .Select(x => (TCustomFieldValue_V1) x)
				                        .ToList() ?? new List<TCustomFieldValue_V1>(),
				AssetLinks = right?.AssetLinks?.Select(x => (TAssetLink_V1) x).ToList(),
    			DocumentLinks = right?.DocumentLinks?.Select(x => (TDocumentLink_V1) (AssetDocumentLink) x).ToList(),
                IsLent = right.IsLent ?? default(bool)
			};
			// IsLent is never null on output. An asset with IsLent null is reported as false.
			return result;
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Copied unchanged in both directions.
		/// </summary>
		[DataMember]
		public AcmpGuid Id { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset.
		/// </summary>
		[DataMember]
		public string Name { get; set; }
		
		[DataMember]
		public string InventoryNumber { get; set; }
		
		[DataMember]
		public AcmpGuid AssetTypeId { get; set; }
		
		[DataMember]
		public AcmpGuid AssetCollectionId { get; set; }
		
		/// <summary>
		/// The collection name is copied both ways together with AssetCollectionId. No check ties
		/// the two together.
		/// </summary>
		[DataMember]
		public string AssetCollection { get; set; }
		
		/// <summary>
		/// AssetType is filled only on output, from the asset type's FullPath. Conversion back to
		/// Asset ignores it and uses AssetTypeId alone.
		/// </summary>
		[DataMember]
		public string AssetType { get; set; }
		
		[DataMember]
		public string Description { get; set; }
		
		[DataMember]
		public string Model { get; set; }

		[DataMember]
		public string SerialNumber { get; set; }

		[DataMember]
		public AcmpGuid ContactId { get; set; }

		[DataMember]
		public string Contact { get; set; }
		
		[DataMember]
		public AcmpGuid LocationId { get; set; }
		
		[DataMember]
		public string Location { get; set; }
		
		[DataMember]
		public AcmpGuid DepartmentId { get; set; }
		
		[DataMember]
		public string Department { get; set; }
		
		[DataMember]
		public AcmpGuid CostCenterId { get; set; }
		
		[DataMember]
		public string CostCenter { get; set; }
		
		[DataMember]
		public AcmpGuid ManufacturerId { get; set; }
		
		[DataMember]
		public string Manufacturer { get; set; }
		
		[DataMember]
		public AcmpGuid VendorId { get; set; }
		
		[DataMember]
		public string Vendor { get; set; }
		
		[DataMember]
		public AcmpGuid ServicePartnerId { get; set; }
		
		[DataMember]
		public string ServicePartner { get; set; }
		
		[DataMember]
		public AcmpGuid ContractId { get; set; }
		
		[DataMember]
		public string Contract { get; set; }
		
		/// <summary>
		/// The English and German captions are only read when converting to Asset, and only
		/// together with a usable AssetStateId.
		/// </summary>
		[DataMember]
        public string AssetStateEN { get; set; }
        
        [DataMember]
        public string AssetStateDE { get; set; }
        
        /// <summary>
        /// This ID decides whether a state is sent to the asset at all. A missing or IsNull ID
        /// clears the state.
        /// </summary>
        [DataMember]
        public AcmpGuid AssetStateId { get; set; }
        
        [DataMember]
        public TFinance_V1 Finance { get; set; }

        /// <summary>
        /// The conversion to Asset treats null as an empty list. Output from Asset always sets
        /// it, as an empty list when there are no values.
        /// </summary>
        [DataMember]
		public List<TCustomFieldValue_V1> SingleFieldValues { get; set; }
        
		/// <summary>
		/// The conversion to Asset treats null as an empty list. Output may leave it null.
		/// </summary>
		[DataMember]
		public List<TAssetLink_V1> AssetLinks { get; set; }

		/// <summary>
		/// Each entry is converted through AssetDocumentLink in both directions. The conversion to
		/// Asset treats null as an empty list.
		/// </summary>
		[DataMember]
		public List<TDocumentLink_V1> DocumentLinks { get; set; }
		
		/// <summary>
		/// Passed to Asset unchanged, null included. On output it is always true or false.
		/// </summary>
		[DataMember]
		public bool? IsLent { get; set; }
				
		/// <summary>
		/// Gets or sets whether inventory numbers will be generated automatically.
		/// </summary>		
		[DataMember]
		public bool? AutoGenerateInventoryNumber { get; set; } = true;
		
		#endregion
	}
	
	/* Class TAsset_V2 */

	/// <summary>
	/// Asset as it will be serialized by the public API.
	/// </summary>
	/// <remarks>
	/// As a public transfer object, it has a set of implicit conversion operators implemented.
	/// </remarks>
	[DataContract]
	[Description("Asset as it will be serialized by the public API")]
	public class TAsset_V2
	{
        #region Conversion Operators

        /// <summary>
        /// Converts an instance of this public transfer object to an ACMP transfer object.
        /// </summary>
        /// <returns>
        /// An ACMP transfer object with data from the given public API transfer object.
        /// </returns>
		public static implicit operator Asset(TAsset_V2 right)
		{
			// Lending data is read only from Rental. IsLent becomes false when Rental is null. The
			// three lists are treated as empty when null, as in the V1 conversion.
			var result = new Asset
			{
				Id = right.Id,
                Name = right.Name,

				InventoryNumber = right.InventoryNumber,
				AssetTypeId = right.AssetTypeId,
                
				Description = right.Description,
				Model = right.Model,
				SerialNumber = right.SerialNumber,
				AutoGenerateInventoryNumber = right.AutoGenerateInventoryNumber ?? default(bool),
				State = right.AssetStateId?.IsNull == false
					? new AssetState
					{
						Id = right.AssetStateId,
						Caption_de = right.AssetStateDE,
						Caption_en = right.AssetStateEN
					}
					: null,

                AssetCollectionId = right.AssetCollectionId,
				AssetCollection = right.AssetCollection,
								
                ContactId = right.ContactId,
                Contact = right.Contact,
				
				LocationId = right.LocationId,
                Location = right.Location,
				
				DepartmentId = right.DepartmentId,
                Department = right.Department,
				
				CostCenterId = right.CostCenterId,
                CostCenter = right.CostCenter,
				
				ManufacturerId = right.ManufacturerId,
                Manufacturer = right.Manufacturer,
				
				VendorId = right.VendorId,
                Vendor = right.Vendor,
				
				ServicePartnerId = right.ServicePartnerId,
                ServicePartner = right.ServicePartner,
				
				ContractId = right.ContractId,
                Contract = right.Contract,
				
				Finance = right.Finance,
				
				SingleFieldValues = right.SingleFieldValues?.Select(x => (CustomFieldValue) x) ?? Enumerable.Empty<CustomFieldValue>(),
                AssetLinks = right.AssetLinks?.Select(x => (AssetLink) x).ToList() ?? new List<AssetLink>(),
                DocumentLinks = right.DocumentLinks?.Select(x => (AssetDocumentLinkInfo) (AssetDocumentLink) x).ToList() ?? new List<AssetDocumentLinkInfo>(),
				RentalInfo = right.Rental,
				IsLent = right.Rental?.IsLent ?? default(bool)
			};

			// AutoGenerateInventoryNumber falls back to false when null. Because the property
			// starts as true, only an explicit null from the client turns generation off.
			return result;
		}

        /// <summary>
        /// Converts an instance of an ACMP transfer object to an instance of this public transfer object.
        /// </summary>
        /// <returns>
        /// An instance of this public transfer object with data from the given ACMP transfer object.
        /// </returns>
		public static implicit operator TAsset_V2(Asset right)
		{
			// V2 has no IsLent member of its own. The asset's RentalInfo goes to Rental, and
			// clients read the lending state from there. Lists follow the same null rules as the
			// V1 conversion.
			var result = new TAsset_V2
			{
				Id = right.Id,
                Name = right.Name,

				InventoryNumber = right.InventoryNumber,
                AssetType = right.AssetType?.FullPath,
				AssetTypeId = right.AssetTypeId,
                AssetStateId = right.State?.Id,
				Description = right.Description,
				Model = right.Model,
				SerialNumber = right.SerialNumber,
                AssetCollectionId = right.AssetCollectionId,
				AssetCollection = right.AssetCollection,
				AutoGenerateInventoryNumber = right.AutoGenerateInventoryNumber,
                
				ContactId = right.ContactId,
                Contact = right.Contact,
                
				LocationId = right.LocationId,
                Location = right.Location,
                
				DepartmentId = right.DepartmentId,
                Department = right.Department,
                
				CostCenterId = right.CostCenterId,
                CostCenter = right.CostCenter,
                
				ManufacturerId = right.ManufacturerId,
                Manufacturer = right.Manufacturer,
                
				VendorId = right.VendorId,
                Vendor = right.Vendor,
                
				ServicePartnerId = right.ServicePartnerId,
                ServicePartner = right.ServicePartner,
                
				ContractId = right.ContractId,
                Contract = right.Contract,

				Finance = right.Finance,
                                
				SingleFieldValues = right?.SingleFieldValues?
				                        .Select(x => (TCustomFieldValue_V1) x)
				                        .ToList() ?? new List<TCustomFieldValue_V1>(),
				AssetLinks = right?.AssetLinks?.Select(x => (TAssetLink_V1) x).ToList(),
    			DocumentLinks = right?.DocumentLinks?.Select(x => (TDocumentLink_V1) (AssetDocumentLink) x).ToList(),
				Rental = right.RentalInfo
			};
			// AssetStateId is null whenever the asset has no state.
			return result;
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Gets or sets the asset's ID.
		/// </summary>
		[DataMember]
		public AcmpGuid Id { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset.
		/// </summary>
		[DataMember]
		public string Name { get; set; }
		
		/// <summary>
		/// Gets or sets the inventory number which is part of the asset's display name.
		/// </summary>
		[DataMember]
		public string InventoryNumber { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's asset type.
		/// </summary>
		[DataMember]
		public AcmpGuid AssetTypeId { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's asset collection.
		/// </summary>
		[DataMember]
		public AcmpGuid AssetCollectionId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's asset collection.
		/// </summary>
		[DataMember]
		public string AssetCollection { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's asset type.
		/// </summary>
		[DataMember]
		public string AssetType { get; set; }
		
		/// <summary>
		/// Gets or sets description field of the asset.
		/// </summary>
		[DataMember]
		public string Description { get; set; }
		
		/// <summary>
		/// Gets or sets the model of the asset.
		/// </summary>
		[DataMember]
		public string Model { get; set; }
		
		/// <summary>
		/// Gets or sets the asset's serial number.
		/// </summary>
		[DataMember]
		public string SerialNumber { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's contact.
		/// </summary>
		[DataMember]
		public AcmpGuid ContactId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's contact.
		/// </summary>
		[DataMember]
		public string Contact { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's location.
		/// </summary>
		[DataMember]
		public AcmpGuid LocationId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's location.
		/// </summary>
		[DataMember]
		public string Location { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's department.
		/// </summary>
		[DataMember]
		public AcmpGuid DepartmentId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's department.
		/// </summary>
		[DataMember]
		public string Department { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's cost center.
		/// </summary>
		[DataMember]
		public AcmpGuid CostCenterId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's cost center.
		/// </summary>
		[DataMember]
		public string CostCenter { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's manufacturer.
		/// </summary>
		[DataMember]
		public AcmpGuid ManufacturerId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's manufacturer.
		/// </summary>
		[DataMember]
		public string Manufacturer { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's vendor.
		/// </summary>
		[DataMember]
		public AcmpGuid VendorId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's vendor.
		/// </summary>
		[DataMember]
		public string Vendor { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's service partner.
		/// </summary>
		[DataMember]
		public AcmpGuid ServicePartnerId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's service partner.
		/// </summary>
		[DataMember]
		public string ServicePartner { get; set; }
		
		/// <summary>
		/// Gets or sets the ID of the asset's contract.
		/// </summary>
		[DataMember]
		public AcmpGuid ContractId { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the asset's contract.
		/// </summary>
		[DataMember]
		public string Contract { get; set; }
		
		/// <summary>
		/// Gets or sets the asset's asset state name in English.
		/// </summary>
		[DataMember]
        public string AssetStateEN { get; set; }
        
		/// <summary>
		/// Gets or sets the asset's asset state name in German.
		/// </summary>
        [DataMember]
        public string AssetStateDE { get; set; }
        
		/// <summary>
		/// Gets or sets the asset's asset state ID.
		/// </summary>
        [DataMember]
        public AcmpGuid AssetStateId { get; set; }
        
		/// <summary>
		/// Gets or sets the asset's finance information.
		/// </summary>
        [DataMember]
        public TFinance_V1 Finance { get; set; }

        /// <summary>
        /// Gets or sets one custom field values.
        /// </summary>
        [DataMember]
		public List<TCustomFieldValue_V1> SingleFieldValues { get; set; }
        
        /// <summary>
        /// Gets or sets pairs of asset IDs that are linked to each other.
        /// </summary>
		[DataMember]
		public List<TAssetLink_V1> AssetLinks { get; set; }

        /// <summary>
        /// Gets or sets pairs of asset and document IDs that are linked to each other.
        /// </summary>
		[DataMember]
		public List<TDocumentLink_V1> DocumentLinks { get; set; }
				
		/// <summary>
		/// Gets or sets whether inventory numbers will be generated automatically.
		/// </summary>		
		[DataMember]
		public bool? AutoGenerateInventoryNumber { get; set; } = true;
		
		/// <summary>
		/// Gets or sets information related to rentals.
		/// </summary>
		[DataMember]
		public TRentalInfo_V1 Rental { get; set; }
		
		#endregion
	}
}
