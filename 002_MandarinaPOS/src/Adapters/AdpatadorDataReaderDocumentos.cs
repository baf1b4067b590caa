/*
 * Shows the rows of a database reader as a RecyclerView list with one TextView per column, and
 * lets at most one row be selected. The constructor copies all rows into static fields of this
 * class and finds the Id, CantidadCapturada and Validados columns by name. OnCreateViewHolder
 * builds holders that read those statics, so building a new instance changes what existing ones
 * display. A tap or long press sends the adapter position and the Id cell's text to the listener.
 * SeleccionarElemento toggles the selected row, and OnBindViewHolder paints it light blue.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Data.Common;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mandarina_POS.Adapters
{
    public class AdpatadorDataReaderDocumentos : RecyclerView.Adapter
    {
        public class ViewHolder : RecyclerView.ViewHolder
        {
            public List<TextView> textViewsTitulos { get; private set; }
            public List<TextView> TextViewList { get; private set; }
            public LinearLayout linear1 { get; private set; }
            public LinearLayout linearCampos { get; private set; }

            public ViewHolder(View itemView) : base(itemView)
            {
                TextViewList = new List<TextView>();
                textViewsTitulos = new List<TextView>();
                linear1 = itemView.FindViewById<LinearLayout>(Resource.Id.item_linear1);
                linearCampos = itemView.FindViewById<LinearLayout>(Resource.Id.item_linearCampos);

                // Width 0 with weight 1 shares the row equally: with 5 columns, each TextView
                // takes a fifth. The add loop runs after creation in column order, so
                // TextViewList[i] shows column i.
                for (int i = 0; i < columnCount; i++)
                {
                    TextView fila = new TextView(itemView.Context)
                    {
                        LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, 1f),
                        Gravity = GravityFlags.CenterVertical,
                        TextAlignment = TextAlignment.Center,
                    };
                    TextViewList.Add(fila);
                }

                for (int i = 0; i < columnCount; i++)
                {
                    linearCampos.AddView(TextViewList[i]);
                }

                // Skipped when the holder has no adapter position or no listener has been set. The
                // value sent is the text shown in the Id column.
                linearCampos.Click += (sender, e) =>
                {
                    if (AdapterPosition != RecyclerView.NoPosition && mListener != null)
                    {
                        int position = AdapterPosition;
                        string value = TextViewList[posicionId].Text;
                        mListener.eventoClick(position, value);
                    }
                };

                // After the same guard, the first long-pressed Id is stored in idDocumento, and
                // later long presses leave it as is.
                linearCampos.LongClick += (sender, e) =>
                {
                    if (AdapterPosition != RecyclerView.NoPosition && mListener != null)
                    {
                        int position = AdapterPosition;
                        string value = TextViewList[posicionId].Text;
                        if (idDocumento == String.Empty)
                        {
                            idDocumento = value;
                        }
                        mListener.EventoLogClick(position, value);
                    }
                };
            }
            
        }

        /// <summary>
        /// Static row copies shared by every instance; each array holds columnCount values in
        /// reader order.
        /// </summary>
        private static List<object[]> filas;
        private static int columnCount;
        private static int posicionId = -1;
        private static int posicionCapturado = -1;
        private static int posicionValidados = -1;
        private static String idDocumento = String.Empty;
        private static OnItemClickListener mListener;
        private static Boolean validardesglose = false;
        private List<Int32> seleccion = new List<int>();

        /// <summary>
        /// Position of the single selected row, or -1 for none. It is not shifted by
        /// EliminarElemento, so after an earlier row is removed it marks whatever row moved into
        /// that position.
        /// </summary>
        int elementoSeleccionado;
        

        /// <summary>
        /// Consumes the whole reader before looking up column names. Throws if no column is named
        /// exactly Id, or if validar is true and both CantidadCapturada and Validados are missing.
        /// Example: columns Id, Fecha with validar false passes; the same columns with validar true
        /// throws.
        /// </summary>
        public AdpatadorDataReaderDocumentos(DbDataReader dataReader, Boolean validar)
        {
            validardesglose = validar;

            elementoSeleccionado = -1;

            filas = new List<object[]>();
            columnCount= dataReader.FieldCount;
            while (dataReader.Read())
            {
                object[] row = new object[columnCount];
                dataReader.GetValues(row);
                filas.Add(row);
            }

            for (int i = 0; i < columnCount; i++)
            {
                if (dataReader.GetName(i) == "Id")
                {
                    posicionId = i;
                }
                if (dataReader.GetName(i) == "CantidadCapturada")
                {
                    posicionCapturado = i;
                }
                if (dataReader.GetName(i) == "Validados")
                {
                    posicionValidados = i;
                }
            }
            if (posicionId == -1)
            {
                throw new Exception("EL reporte debe Contener un Campo Id");
            }
            if(validar & posicionCapturado == -1 & posicionValidados == -1)
            {
                throw new Exception("El reporte no tiene Campos para Validar");
            }
        }


        public void SetOnItemClickListener(OnItemClickListener listener)
        {
            mListener = listener;
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cardview_aged_balance_item, parent, false);
            return new ViewHolder(view);
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ViewHolder;
            // Null database values arrive as DBNull and display as empty text.
            object[] fila = filas[position];
            for (var i = 0; i < columnCount; i++)
            {
                viewHolder.TextViewList[i].Text = fila[i].ToString();
            }

            bool isSelected = elementoSeleccionado == position;
            // The color goes through its int value. Both cases are set because holders are
            // recycled, and transparent clears a highlight left by a previous row.
            int color = isSelected ? (int)Android.Graphics.Color.LightBlue : (int)Android.Graphics.Color.Transparent;
            viewHolder.ItemView.Selected = isSelected; 
            viewHolder.ItemView.SetBackgroundColor(new Android.Graphics.Color(color));

        }
        /// <summary>
        /// Toggles one selection. Starting from none, selecting 3 marks row 3; selecting 5 then
        /// changes nothing because a row is already selected; selecting 3 again clears it. Only the
        /// touched position is redrawn.
        /// </summary>
        public void SeleccionarElemento(int posicion)
        {
            if (elementoSeleccionado == posicion)
            {
                elementoSeleccionado = -1;
                NotifyItemChanged(posicion);
            }
            else
            {
                if (elementoSeleccionado == -1)
                {
                    elementoSeleccionado = posicion;
                    NotifyItemChanged(posicion);
                }
            }
        }

        /// <summary>
        /// Positions outside 0 to Count-1 are ignored, and later rows move up by one.
        /// </summary>
        public void EliminarElemento(int position)
        {
            if (position >= 0 && position < filas.Count)
            {
                filas.RemoveAt(position);
                NotifyItemRemoved(position);
            }
        }

        /// <summary>
        /// Clears the static rows shared by all instances and redraws the list.
        /// </summary>
        public void limpiarDatos()
        {
            filas.Clear();
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return filas.Count; }
        }
        public interface OnItemClickListener
        {
            void eventoClick(int position, string value);

            void EventoLogClick(int position, string value);
        }
    }
}
