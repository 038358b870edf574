/*
 * Derives a detail item from a main object on demand. UpdateMain supplies how to load the main
 * object and how to turn it plus an id into a detail, and GetItem runs both steps.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class DetailProxyDataStore<TMain, TDetail> : IDetailProxyDataStore<TMain, TDetail>
        where TDetail : AcmpData
    {
        private Func<Task<(ErrorCode result, TMain detail)>> getMain;
        private Func<TMain, Guid, TDetail> converter;

        public void UpdateMain(Func<Task<(ErrorCode, TMain item)>> getMain, Func<TMain, Guid, TDetail> converter)
        {
            this.getMain = getMain;
            this.converter = converter;
        }

        public async Task<(ErrorCode, TDetail item)> GetItem(Guid id)
        {
            // UpdateMain must have been called first, and the main object is loaded again on every
            // call.
            var (result, data) = await getMain().ConfigureAwait(false);

            if (result.IsError)
            {
                return (result, default!);
            }

            return (ErrorCode.Ok, converter(data, id));
        }
    }
}
