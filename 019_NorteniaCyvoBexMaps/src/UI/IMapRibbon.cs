/*
 * Ribbon contract raising a request to open a given map privately.
 */
using System;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.Surface.Model;

namespace Nortenia.CyvoBex.Maps.UI
{
    public interface IMapRibbon
    {
        event EventHandler<DomainObjectEventArgs<Map>> RequestedOpenMapPrivate;
    }
}
