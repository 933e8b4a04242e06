// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;
using System.Reflection;

namespace Talrenix.Imaging
{
    /// <summary>The canvas that a decorated image draws on.</summary>
    public class State
    {
        public Bitmap Bitmap { get; set; }

        public Graphics Graphics { get; set; }
    }

    public class DecoratorEventArgs : EventArgs
    {
        public DecoratorEventArgs(State state)
        {
            State = state;
        }

        public State State { get; private set; }
    }

    /// <summary>An image drawn by hooks: before, during and after its own drawing.</summary>
    public interface IDecorator
    {
        event EventHandler<DecoratorEventArgs> Decorators;

        event EventHandler<DecoratorEventArgs> PreDecorators;

        event EventHandler<DecoratorEventArgs> PostDecorators;

        State State { get; }
    }

    public static class ImagingOps
    {
        public static readonly StringFormat TopLeft = Format(StringAlignment.Near, StringAlignment.Near);
        public static readonly StringFormat TopCenter = Format(StringAlignment.Center, StringAlignment.Near);
        public static readonly StringFormat TopRight = Format(StringAlignment.Far, StringAlignment.Near);
        public static readonly StringFormat MiddleLeft = Format(StringAlignment.Near, StringAlignment.Center);
        public static readonly StringFormat MiddleCenter = Format(StringAlignment.Center, StringAlignment.Center);
        public static readonly StringFormat MiddleRight = Format(StringAlignment.Far, StringAlignment.Center);
        public static readonly StringFormat BottomLeft = Format(StringAlignment.Near, StringAlignment.Far);
        public static readonly StringFormat BottomCenter = Format(StringAlignment.Center, StringAlignment.Far);

        private static StringFormat Format(StringAlignment horizontal, StringAlignment vertical)
        {
            StringFormat f = new StringFormat();
            f.Alignment = horizontal;
            f.LineAlignment = vertical;
            return f;
        }

        /// <summary>Disposes every disposable instance field that the owner's own classes declare.</summary>
        public static void Disposer(object owner)
        {
            for (Type t = owner.GetType(); t != null && !t.Namespace.StartsWith("System"); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    IDisposable d = f.GetValue(owner) as IDisposable;
                    if (d != null && !ReferenceEquals(d, owner))
                    {
                        try
                        {
                            d.Dispose();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
        }
    }
}
