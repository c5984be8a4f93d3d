/*
 * Generic list wrapper whose only operation appends an item to its end.
 */
using System.Collections.Generic;

public class GenStack<T> 
{
    private List<T> list = new List<T>();

    public void push(T item)
    {
        list.Add(item);
    }
}
