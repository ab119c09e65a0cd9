/*
 * Builds a Repository<T> over the caller's context, first switching lazy loading on for that
 * context; the Repository constructor then switches proxy creation off on it.
 */
namespace Sysalor.Utils.RepositoryEF
{
    using System.Data.Entity;
    public sealed class RepositoryFactory<T> : IRepositoryFactory<T> where T : class,new()
    {
        public Repository<T> CriarRepositorio(DbContext context)
        {
            context.Configuration.LazyLoadingEnabled = true;
            return new Repository<T>(context);
        }
    }
}
