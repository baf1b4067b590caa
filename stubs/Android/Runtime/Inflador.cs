// Stands in for the Android framework's layout and menu inflation: builds views and menu items from the
// app's layout/*.xml and menu/*.xml files; a layout element's attributes reach custom views as an
// IAttributeSet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
    /// <summary>
    /// The attributes of one layout element.
    /// </summary>
    internal sealed class ConjuntoAtributos : Java.Lang.Object, IAttributeSet
    {
        private readonly XElement elemento;

        internal ConjuntoAtributos(XElement elemento)
        {
            this.elemento = elemento;
        }

        public int AttributeCount => elemento.Attributes().Count(a => !a.IsNamespaceDeclaration);

        /// <summary>
        /// An android: attribute.
        /// </summary>
        internal string Android(string nombre)
        {
            return (string)elemento.Attribute(Entorno.EspacioAndroid + nombre);
        }

        /// <summary>
        /// An attribute of the app (app: / res-auto, or without a namespace).
        /// </summary>
        internal string Propio(string nombre)
        {
            return (string)elemento.Attributes().FirstOrDefault(a => !a.IsNamespaceDeclaration && a.Name.LocalName == nombre && a.Name.Namespace != Entorno.EspacioAndroid);
        }
    }

    internal static class Inflador
    {
        private static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        internal static View Inflar(Context contexto, int layout, ViewGroup raiz, bool adjuntar)
        {
            View vista;
            if (layout == Android.Resource.Layout.SimpleSpinnerItem || layout == Android.Resource.Layout.SimpleSpinnerDropDownItem)
            {
                vista = new TextView(contexto) { Id = Android.Resource.Id.Text1 };
            }
            else
            {
                string nombre = Entorno.NombreRecurso("Layout", layout) ?? throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + layout.ToString("x"));
                XElement xml = XDocument.Load(Entorno.ArchivoRecurso("layout", nombre)).Root;
                if (xml.Name.LocalName == "merge")
                {
                    if (raiz == null || !adjuntar)
                    {
                        throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    }
                    foreach (XElement hijo in xml.Elements())
                    {
                        raiz.AddView(Crear(contexto, hijo));
                    }
                    return raiz;
                }
                vista = Crear(contexto, xml);
            }
            if (raiz != null && adjuntar)
            {
                raiz.AddView(vista);
                return raiz;
            }
            // When a root is given but adjuntar is false, the root is ignored here, whereas
            // Android's LayoutInflater still uses it to build the view's layout params.
            return vista;
        }

        private static View Crear(Context contexto, XElement elemento)
        {
            if (elemento.Name.LocalName == "include")
            {
                string referencia = (string)elemento.Attribute("layout");
                // An included layout whose root is <merge> reaches TipoDeVista("merge") and
                // throws, whereas Android puts the merge's children in place of the include.
                XElement incluido = XDocument.Load(Entorno.ArchivoRecurso("layout", referencia.Substring(referencia.IndexOf('/') + 1))).Root;
                View vistaIncluida = Crear(contexto, incluido);
                ConjuntoAtributos propios = new ConjuntoAtributos(elemento);
                // The include element's own attributes are applied only when it carries android:id
                // or android:visibility, while Android also applies its layout_ attributes to the
                // included view.
                if (propios.Android("id") != null || propios.Android("visibility") != null)
                {
                    vistaIncluida.AplicarAtributos(propios);
                }
                return vistaIncluida;
            }
            Type tipo = TipoDeVista(elemento.Name.LocalName);
            ConjuntoAtributos atributos = new ConjuntoAtributos(elemento);
            View vista;
            ConstructorInfo conAtributos = tipo.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                // A view class without a (Context, IAttributeSet) constructor is still built here
                // from its Context constructor, whereas Android's inflater requires the
                // two-argument one.
                vista = conAtributos != null
                    ? (View)conAtributos.Invoke(new object[] { contexto, atributos })
                    : (View)Activator.CreateInstance(tipo, contexto);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw new InflateException("Binary XML file: Error inflating class " + elemento.Name.LocalName, ex.InnerException);
            }
            vista.AplicarAtributos(atributos);
            if (vista is ViewGroup grupo)
            {
                foreach (XElement hijo in elemento.Elements())
                {
                    if (hijo.Name.LocalName == "requestFocus")
                    {
                        // The requestFocus tag is dropped, so no view gets focus from it, unlike
                        // Android, which requests focus for the enclosing view.
                        continue;
                    }
                    grupo.AddView(Crear(contexto, hijo));
                }
            }
            return vista;
        }

        /// <summary>
        /// The class of a layout element: a framework name (TextView), a Java class name of AndroidX or
        /// Material, or a class of the app whose full name matches.
        /// </summary>
        internal static Type TipoDeVista(string nombre)
        {
            lock (tipos)
            {
                if (tipos.TryGetValue(nombre, out Type conocido))
                {
                    return conocido;
                }
                Type tipo;
                Assembly propio = typeof(View).Assembly;
                if (!nombre.Contains('.'))
                {
                    tipo = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
                        .Select(espacio => propio.GetType(espacio + nombre))
                        .FirstOrDefault(t => t != null && t.IsPublic);
                }
                else
                {
                    string sinCom = nombre.StartsWith("com.", StringComparison.Ordinal) ? nombre.Substring(4) : nombre;
                    tipo = propio.GetExportedTypes().FirstOrDefault(t => string.Equals(t.FullName, sinCom, StringComparison.OrdinalIgnoreCase))
                        ?? Entorno.App?.GetTypes().FirstOrDefault(t => string.Equals(t.FullName, nombre, StringComparison.OrdinalIgnoreCase));
                }
                if (tipo == null || !typeof(View).IsAssignableFrom(tipo))
                {
                    throw new InflateException("Binary XML file: Error inflating class " + nombre);
                }
                tipos[nombre] = tipo;
                return tipo;
            }
        }

        /// <summary>
        /// Adds the items of menu/NAME.xml (or navigation/NAME.xml; groups and sub-menus flattened) to the menu.
        /// </summary>
        internal static void InflarMenu(Context contexto, int menuRes, Views.Menu menu)
        {
            string nombre = Entorno.NombreRecurso("Menu", menuRes);
            string carpeta = "menu";
            if (nombre == null)
            {
                nombre = Entorno.NombreRecurso("Navigation", menuRes) ?? throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + menuRes.ToString("x"));
                carpeta = "navigation";
            }
            AgregarElementos(contexto, XDocument.Load(Entorno.ArchivoRecurso(carpeta, nombre)).Root, menu);
        }

        private static void AgregarElementos(Context contexto, XElement padre, Views.Menu menu)
        {
            foreach (XElement elemento in padre.Elements())
            {
                switch (elemento.Name.LocalName)
                {
                    case "group":
                    case "menu":
                        AgregarElementos(contexto, elemento, menu);
                        break;
                    case "item":
                        ConjuntoAtributos atributos = new ConjuntoAtributos(elemento);
                        string id = atributos.Android("id");
                        // Every item gets group 0 and order 0 and keeps its XML order, and
                        // android:orderInCategory and android:enabled are not read, unlike
                        // Android's MenuInflater.
                        ElementoMenu item = (ElementoMenu)menu.Add(0, id == null ? View.NoId : Entorno.IdDeReferencia(id), 0, Entorno.TextoDeReferencia(atributos.Android("title") ?? ""));
                        if (atributos.Android("visible") == "false")
                        {
                            item.SetVisible(false);
                        }
                        string claseVista = atributos.Propio("actionViewClass") ?? atributos.Android("actionViewClass");
                        if (claseVista != null)
                        {
                            item.ActionView = (View)Activator.CreateInstance(TipoDeVista(claseVista), contexto);
                        }
                        AgregarElementos(contexto, elemento, menu);
                        break;
                }
            }
        }
    }
}

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }

        public InflateException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
