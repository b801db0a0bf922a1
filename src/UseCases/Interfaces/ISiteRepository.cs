/*
 * Looks up a Site by its numeric id.
 */
using Bralavia.Business.Common.Domain.Entities;

namespace Bralavia.Business.Common.UseCases.Interfaces
{
    public interface ISiteRepository
    {
        Site GetById(int id);
    }
}
