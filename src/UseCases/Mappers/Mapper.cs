/*
 * Converts T1 to T2 with AutoMapper, building the configuration lazily on the first Map call.
 * BasicProfile is always registered before the profiles passed in.
 */
using AutoMapper;
using Bralavia.Business.Common.UseCases.Mappers.Profiles;

namespace Bralavia.Business.Common.UseCases.Mappers
{
    public class Mapper<T1, T2>
    {
        private readonly Profile[] _profiles;
        /// <summary>
        /// Set once the configuration has been built; Map checks it so the build happens only once
        /// per instance.
        /// </summary>
        private bool _initialized;
        private IMapper _mapper;

        public Mapper(params Profile[] profiles)
        {
            _profiles = profiles;
            _initialized = false;
        }


        private void Initialize()
        {
            _mapper = new MapperConfiguration(
                cfg =>
                {
                    // Registered first, so the decimal and long conversions are available to every
                    // caller-supplied profile.
                    cfg.AddProfile<BasicProfile>();

                    foreach (var profile in _profiles)
                    {
                        cfg.AddProfile(profile);
                    }
                })
                .CreateMapper();

            _initialized = true;
        }

        public virtual T2 Map(T1 domain)
        {
            // Initialization is deferred until the first call, so constructing a Mapper costs
            // nothing until it is used.
            if (!_initialized)
            {
                Initialize();
            }

            return _mapper.Map<T1, T2>(domain);
        }
    }
}
