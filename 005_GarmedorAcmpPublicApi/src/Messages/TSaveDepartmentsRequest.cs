/*
 * Two versions of the SaveDepartments request. Both share one message name and differ only in
 * Version and in the department record type their list holds.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveDepartments")]
    [Serializable]
	public class TSaveDepartmentsRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        /// <summary>
        /// The setter is private and the list starts empty, so callers add to it in place and it is
        /// not null after construction.
        /// </summary>
        public List<TDepartment_V1> Departments { get; private set; } = new List<TDepartment_V1>();
	}

    [IcqlMessageAttribute("ACMP", "SaveDepartments")]
    [Serializable]
    public class TSaveDepartmentsRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public List<TDepartment_V2> Departments { get; private set; } = new List<TDepartment_V2>();
    }
}
