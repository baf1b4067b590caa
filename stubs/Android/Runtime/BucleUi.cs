// Stands in for the Android framework's main looper: the host's single UI thread. Commands run on it one
// at a time; work posted to it (RunOnUiThread, View.Post, timers, await continuations) runs after the
// command that is running, or while the host waits (`wait MS`). Nothing runs between commands.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.Runtime
{
    internal sealed class BucleUi : SynchronizationContext
    {
        private const int MaximoSeguidas = 100000;

        private readonly BlockingCollection<Action> ordenes = new BlockingCollection<Action>();
        private readonly BlockingCollection<Action> pendientes = new BlockingCollection<Action>();
        private readonly Thread hilo;

        internal BucleUi()
        {
            hilo = new Thread(Correr) { IsBackground = true, Name = "UI" };
            hilo.Start();
        }

        internal bool EnHilo => Thread.CurrentThread == hilo;

        public override void Post(SendOrPostCallback d, object state)
        {
            Publicar(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (EnHilo)
            {
                d(state);
            }
            else
            {
                Ejecutar(() =>
                {
                    d(state);
                    return 0;
                });
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        internal void Publicar(Action accion)
        {
            try
            {
                pendientes.Add(accion);
            }
            catch (InvalidOperationException)
            {
                // The host this loop belonged to was replaced; its late work is dropped.
            }
        }

        /// <summary>
        /// Ends the thread of a host that a new one replaces.
        /// </summary>
        internal void Terminar()
        {
            ordenes.CompleteAdding();
            pendientes.CompleteAdding();
        }

        private void Correr()
        {
            SetSynchronizationContext(this);
            foreach (Action orden in ordenes.GetConsumingEnumerable())
            {
                orden();
            }
        }

        /// <summary>
        /// Runs the function on the UI thread and waits for its answer.
        /// </summary>
        internal T Ejecutar<T>(Func<T> funcion)
        {
            if (EnHilo)
            {
                return funcion();
            }
            T resultado = default;
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim listo = new ManualResetEventSlim())
            {
                ordenes.Add(() =>
                {
                    try
                    {
                        resultado = funcion();
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    finally
                    {
                        listo.Set();
                    }
                });
                listo.Wait();
            }
            error?.Throw();
            return resultado;
        }

        /// <summary>
        /// Runs the posted work until none is left.
        /// </summary>
        internal void Vaciar()
        {
            int seguidas = 0;
            while (seguidas++ < MaximoSeguidas && pendientes.TryTake(out Action accion))
            {
                CorrerSeguro(accion);
            }
        }

        /// <summary>
        /// Runs posted work as it comes for the given real time, then what is left.
        /// </summary>
        internal void Esperar(int milisegundos)
        {
            DateTime fin = DateTime.UtcNow.AddMilliseconds(milisegundos);
            while (true)
            {
                int resta = (int)(fin - DateTime.UtcNow).TotalMilliseconds;
                if (resta <= 0)
                {
                    break;
                }
                if (pendientes.TryTake(out Action accion, resta))
                {
                    CorrerSeguro(accion);
                }
            }
            Vaciar();
        }

        internal static void CorrerSeguro(Action accion)
        {
            try
            {
                accion();
            }
            catch (Exception ex)
            {
                Entorno.RegistrarError(ex);
            }
        }
    }
}
