/*
 * Declares the contract for building a Repository<T> over a caller-supplied DbContext.
 */
namespace Sysalor.Utils.RepositoryEF
{
    using System.Data.Entity;
    interface IRepositoryFactory<T> where T : class,new()
    {
        Repository<T> CriarRepositorio(DbContext context);
    }
}
