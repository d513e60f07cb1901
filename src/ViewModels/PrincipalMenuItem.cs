/*
 * Menu entry data: a label, an icon string and an async command taking the sender.
 */
using System;
using System.Threading.Tasks;

namespace ValdeDor.ViewModels
{
    public class PrincipalMenuItem
    {
        public string Nome { get; set; }
        public string Icone { get; set; }
        public Func<object, Task> Command { get; set; }
    }
}
