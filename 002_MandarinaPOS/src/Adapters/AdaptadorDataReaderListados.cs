/*
 * Shows the rows of an already-open DbDataReader as equal-width text columns in a RecyclerView,
 * with per-row highlighting and click callbacks. The constructor reads every row into memory,
 * finds the "Id", "CantidadCapturada" and "Validados" columns by name, and stores the rows and the
 * column count in static fields that ViewHolder reads when it builds its TextViews. Clicks and
 * long clicks report the row position and that row's Id text to the static OnItemClickListener.
 * Callers pass selected keys in through SeleccionarElemento, and OnBindViewHolder paints matching
 * rows orange.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Data.Common;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mandarina_POS.Adapters
{
    public class AdaptadorDataReaderListados : RecyclerView.Adapter
    {



        /// <summary>
        /// Builds one TextView per column from the static columnCount, so an adapter must have been
        /// constructed before the first holder is created.
        /// </summary>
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

                for (int i = 0; i < columnCount; i++)
                {
                    // Width 0 with weight 1 gives each column an equal share of the row; with 4
                    // columns, each gets a quarter of linearCampos.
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

                linearCampos.Click += (sender, e) =>
                {
                    // AdapterPosition is NoPosition while the holder is detached or its row is
                    // being removed; the check keeps -1 from reaching the listener.
                    if (AdapterPosition != RecyclerView.NoPosition && mListener != null)
                    {
                        int position = AdapterPosition;
                        // Takes the text currently shown in the Id column, not the raw value from
                        // filas.
                        string value = TextViewList[posicionId].Text;
                        mListener.eventoClick(position, value);
                    }
                };

                linearCampos.LongClick += (sender, e) =>
                {
                    if (AdapterPosition != RecyclerView.NoPosition && mListener != null)
                    {
                        int position = AdapterPosition;
                        string value = TextViewList[posicionId].Text;
                        // Only the first long-clicked Id is stored; later long clicks leave
                        // idDocumento unchanged until it is empty again.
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
        /// These fields are static, so every adapter instance and every ViewHolder shares them;
        /// constructing a new adapter replaces the rows, column count and column positions for all
        /// of them.
        /// </summary>
        private static List<object[]> filas;
        private static int columnCount;
        private static int posicionId = -1;
        private static int posicionCapturado = -1;
        private static int posicionValidados = -1;
        private static String idDocumento = String.Empty;
        private static OnItemClickListener mListener;
        private static Boolean validardesglose = false;
        /// <summary>
        /// Per-instance keys of the highlighted rows; each key is compared with the text of column
        /// 0 of a row.
        /// </summary>
        private List<String> elementosSeleccionados = new List<string>();
        


        public AdaptadorDataReaderListados(DbDataReader dataReader, Boolean validar)
        {
            validardesglose = validar;

       
            filas= new List<object[]>();
            columnCount= dataReader.FieldCount;
            // Reads the reader to its end and copies every row, so the reader cannot be iterated
            // again afterward; it is not closed here.
            while (dataReader.Read())
            {
                object[] row = new object[columnCount];
                dataReader.GetValues(row);
                filas.Add(row);
            }

            // Reset because the statics may still hold positions from an earlier adapter's report.
            posicionId = -1;
            posicionCapturado = -1;
            posicionValidados = -1;

            // Columns "Id", "Nombre", "CantidadCapturada" give posicionId 0 and posicionCapturado
            // 2, and leave posicionValidados at -1. If a name appears twice, the last match wins.
            for (int i = 0; i < columnCount; i++)
            {
                if(dataReader.GetName(i) == "Id")
                {
                    posicionId=i;
                }
                if(dataReader.GetName(i) == "CantidadCapturada")
                {
                    posicionCapturado=i;
                }
                if (dataReader.GetName(i) == "Validados")
                {
                    posicionValidados = i;
                }
            }            
            if(posicionId == -1)
            {
                throw new Exception("EL reporte debe Contener un Campo Id");
            }
            // With validar true, the report needs at least one of CantidadCapturada or Validados;
            // in the example above, posicionCapturado 2 avoids the exception.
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
            object[] fila = filas[position] ;
            for (var i = 0; i < columnCount; i++)
            {                
                    // GetValues stores database NULLs as DBNull, whose ToString is an empty
                    // string, so null cells show as blank.
                    viewHolder.TextViewList[i].Text = fila[i].ToString();              
            }

            // The background is set on both branches because recycled holders keep the color of
            // the row they showed before.
            bool isSelected = elementosSeleccionados.Contains(fila[0].ToString());
            viewHolder.ItemView.Selected = isSelected; 
            if (isSelected)
            {
                viewHolder.ItemView.SetBackgroundColor(Android.Graphics.Color.Orange); ;
            }
            else
            {
                viewHolder.ItemView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }


        public void limpiarLista()
        {
            elementosSeleccionados.Clear();
            NotifyDataSetChanged();
        }

        public void SeleccionarElemento(List<string> elementos,int posicion)
        {
            // Keeps a reference to the caller's list instead of a copy, and redraws only the given
            // position; other rows whose selection changed keep their color until they are
            // rebound.
            elementosSeleccionados = elementos;
            NotifyItemChanged(posicion);
        }

        public void EliminarElemento(int position)
        {
            // An out-of-range position is ignored without notifying the RecyclerView.
            if (position >= 0 && position < filas.Count)
            {
                filas.RemoveAt(position);
                NotifyItemRemoved(position);
            }
        }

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
