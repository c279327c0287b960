using System;
using System.Windows.Media.Imaging;
using XUtils.Delegates;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows;

namespace FrameworkClasses.Utils
{
    /// <summary>
    /// The OneItemData brush setters write into this object directly. If one instance is shared by
    /// several items, a change made through one item shows up on all of them.
    /// </summary>
    public class GraphicsData
    {
        // Tyto objekty jsou prokazatelně statické a mohou se sdílet vícenásobně.
        public Thickness BorderThickness;
        public CornerRadius BorderCornerRadius;
        public Brush BorderBrush = null;
        public Brush BackgroundBrushNormal = null;
        public Brush BackgroundBrushFront = null;
        public Brush BackgroundBrushBack = null;
        public Brush ForegroundBrush = null;

        public int padding = 0;

    }


    /// <summary>
    /// Jeden specifický prvek v rámci matice, tady jsou všechny data prvku ale ne typ.
    /// Typ je definován v parametru 'iOneItem"  Používá se rozhraní pro typ a data pro dovnitř i ven.
    /// </summary>
    public class OneItemData
    {
            // Vnitřní data o stavu, pozici atd atd
		public EnuItemStateActual StateActual
		{
			get // Během jedné akce v automatu se testuje tento state a je taky měněn atd.
			{
				return stateActual;
			}
			set
			{
				// Every assignment notifies the parent with State, even when the value is
				// unchanged.
				stateActual = value;
				if (parent != null)
					parent.ShowOrUpdate(this, EnumToChange.State);
			}
		}
		/// <summary>
		/// ORs the flag into the state and always triggers a State update through the setter.
		/// </summary>
		public void SetStatePart(EnuItemStateActual statePart)
		{
			StateActual = StateActual | statePart;
		}
		/// <summary>
		/// Clears and notifies only when every bit of statePart is already set. If only some of the
		/// bits are set, the state is left untouched.
		/// </summary>
		public void ResetStatePart(EnuItemStateActual statePart)
		{
			if ((stateActual & statePart) == statePart)
				StateActual = StateActual & ~statePart;
		}
		
		public EnumPieceType PieceType { get; set; } // Jaký typ pole je zde.

		public GraphicsData GraphicsLocal { get; set; } // Grafická data

        /// <summary>
        /// While parent is null, setters still store their values, but nothing is redrawn.
        /// </summary>
        public ItemMatrixBase parent = null; // Pokud je null tak se nic nedělá, nastavuje se při Addu do kosiku

        public IOneItem iOneItem = null; // Toto je objekt, který představuje konkrétní Item na ploše ItemMatrixBase
        public FrameworkElement element = null; // Toto je Element na ploše jako skutečná cihla

        private EnuItemStateActual stateActual = EnuItemStateActual.Normal;

		private EnumPieceVzhled itemVzhledLocal = EnumPieceVzhled.Default; // Styl v rámci Some, takto se vykresluje co se týče Border

		public EnumPieceVzhled ItemVzhledLocal
		{
			get { return itemVzhledLocal; }
			set
			{
				itemVzhledLocal = value;
				// Unlike the other setters, this one also requires an element before it asks for a
				// redraw.
				if(element != null && parent != null)
					parent.ShowOrUpdate(this, EnumToChange.Border | EnumToChange.Background | EnumToChange.TextStyle);
			}
		}

        public EnumOrientation orientation = EnumOrientation.Front; // Jak je natočena celá cihla 
        /// <summary>
        /// Does not write the orientation field itself. With no element or no parent nothing
        /// happens, and done is not invoked.
        /// </summary>
        public void SetOrientation(EnumOrientation orientationIn, DelegatesUniversal.DelegateUniversalVoidToVoid done = null)
        {
            if (element != null && parent != null)
                parent.OrientationInternal(iOneItem, orientationIn, done);
        }
        public DelegatesUniversal.DelegateUniversalObjectToVoid OrientationDone = null;
        
        public int rotation = 0; // Rotace jednotlivě B, Obrázku c
        /// <summary>
        /// Set-only. Code that writes the public rotation field directly skips the Rotation update.
        /// </summary>
        public int Rotation
        {
            set
            {
                rotation = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Rotation);
            }
        }

        /// <summary>
        /// Tyto data jsou vnější rozhraní
        /// </summary> 
        protected string text = string.Empty;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Text);
            }
        }

        protected WriteableBitmap bitmap = null;

        public WriteableBitmap Bitmap
        {
            get { return bitmap; }
            set
            {
                bitmap = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Bitmap);
            }
        }

        /// <summary>
        /// This setter, like the other brush setters, dereferences GraphicsLocal, which must be set
        /// first. It writes the Normal background brush.
        /// </summary>
        public Brush BackgroundBrush
        {
            set
            {
                GraphicsLocal.BackgroundBrushNormal = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Background);
            }
        }
        public Brush BackgroundBrushFront
        {
            get
            {
                return GraphicsLocal.BackgroundBrushFront;
            }
            set
            {
                GraphicsLocal.BackgroundBrushFront = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Background);
            }
        }
        public Brush BackgroundBrushBack
        {
            get
            {
                return GraphicsLocal.BackgroundBrushBack;
            }
            set
            {
                GraphicsLocal.BackgroundBrushBack = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Background);
            }
        }
        public Brush ForegroundBrush
        {
            get
            {
                return GraphicsLocal.ForegroundBrush;
            }
            set
            {
                GraphicsLocal.ForegroundBrush = value;
                if (parent != null)
                    parent.ShowOrUpdate(this, EnumToChange.Foreground);
            }
        }

        public string ToolTipText { get; set; }
        public int Ident { get; set; }
       
        public bool? Ok { get; set; }
        //-----------------------

        public virtual void Reset()
        {
            // Text, Bitmap and StateActual go through their setters and notify individually. The
            // fields below are written silently and are covered by the single All update at the
            // end. itemVzhledLocal becomes None, not its initial Default.
            Text = string.Empty;
            Bitmap = null;

			StateActual = EnuItemStateActual.Normal;
            orientation = EnumOrientation.Front;
			itemVzhledLocal = EnumPieceVzhled.None;
			
            rotation = 0;
            GraphicsLocal.ForegroundBrush = null;
			Ok = null;
            Ident = -1;
            
            if (parent != null)
                parent.ShowOrUpdate(this, EnumToChange.All);
        }
    }

    /// <summary>
    /// Toto je basová třída pro unikátní jeden typový objekt do matice
    /// </summary>
    public class ItemOneBase : IOneItem
    {
        /// <summary>
        /// Data must be assigned before Reset is called.
        /// </summary>
        public OneItemData Data { get; set;} 

        public virtual void Reset()
        {
            Data.Reset();
        }
    }


    /// <summary>
    /// Toto je plocha s prvkami.
    /// </summary>
    public class ItemMatrixBase
    {
        /// <summary>
        /// The base implementations do nothing, so a plain ItemMatrixBase never redraws. Display
        /// logic lives in overrides.
        /// </summary>
        public virtual void ShowOrUpdate(OneItemData oneItemData, EnumToChange toChange)
        {
        }
        public virtual void ShowOrUpdateAll(EnumToChange toChange)
        {
        }


        /// <summary>
        /// Static zero durations shared by every matrix, for immediate animation timing.
        /// </summary>
        public static TimeSpan TimeStartZero = TimeSpan.FromMilliseconds(0); // Zrychlení animace
        public static TimeSpan TimeStepZero = TimeSpan.FromMilliseconds(0); // Zrychlení animace


        /// <summary>
        /// Tohle je zoptimalizovaná varianta
        /// </summary>
        /// <param name="iOneItem"></param>
        /// <param name="orientation"></param>
        /// <param name="done"></param>
        public virtual void OrientationInternal(IOneItem iOneItem, EnumOrientation orientation, XUtils.Delegates.DelegatesUniversal.DelegateUniversalVoidToVoid done = null)
        {
        }


    }

}
