/*
 * Static helpers for placing elements on a Canvas or Grid and copying one list into another. They
 * also compare two observable collections through a caller-given equality delegate. UpdateTo
 * reports the elements one collection has that the other lacks, and the reverse; DanteView uses it
 * to diff polled devices against drawn ones.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DanteUi
{
    public static class WpfUtil
    {
        public static void SetCanvas(FrameworkElement shape, int x, int y)
        {
            Canvas.SetLeft(shape, x);
            Canvas.SetTop(shape, y);
        }
        public static void SetGrid(FrameworkElement shape, int row, int column, int rowSpan, int columnSpan)
        {
            Grid.SetRow(shape, row);
            Grid.SetColumn(shape, column);
            Grid.SetRowSpan(shape, rowSpan);
            Grid.SetColumnSpan(shape, columnSpan);
        }
        //将self的元素拷贝进入目标对象
        public static void CopyTo<T>(this List<T> src, List<T> dst)
        {
            dst.Clear();
            foreach (T t in src) dst.Add(t);
        }
        public delegate bool Equals<T1, T2>(T1 t1, T2 t2);
        //返回第一个元素的index，没有则为-1
        public static int FindIndex<T1, T2>(this ObservableCollection<T1> list, T2 t2, Equals<T1, T2> equals)
        {
            // Linear scan that returns the position of the first match.
            int ret = 0;
            foreach (T1 t in list)
            {
                if (equals(t, t2))
                    return ret;
                ret++;
            }
            return -1;
        }

        // 用自身修正目标集合，要求返回的是增加的和被删除的
        public static bool UpdateTo<T>(this ObservableCollection<T> src,
            ObservableCollection<T> dst, 
            out ObservableCollection<T> adds, 
            out ObservableCollection<T> dels, Equals<T,T> equals)
        {
            // 区分元素
            adds = new ObservableCollection<T>();
            // Starts as a copy of dst; each src element consumes one match from it, so leftovers
            // are in dst only and duplicates pair off one-to-one. For src {A, B} and dst {B, C}:
            // adds {A}, dels {C}.
            dels = new ObservableCollection<T>(dst);
            foreach (T t in src)
            {
                int i = dels.FindIndex(t, equals);
                if (i != -1)
                    dels.RemoveAt(i);
                else
                    adds.Add(t);
            }
            // 全部相同返回false，有一个不同返回true
            return (adds.Count != 0 || dels.Count != 0);
        }
    }
}
