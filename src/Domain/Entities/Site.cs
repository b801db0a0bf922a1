/*
 * Host and port of one site, where multi-site requests are redirected.
 */
namespace Bralavia.Business.Common.Domain.Entities
{
    public class Site
    {
        public string Host { get; set; }

        public int Port { get; set; }
    }
}
