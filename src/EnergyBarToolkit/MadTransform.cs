/*
 * Creates child GameObjects under a parent, either empty with a new component or cloned from a
 * template, and searches a transform's descendants or ancestors for components. Descendant
 * searches recurse depth-first, checking each child before its own subtree and that subtree before
 * the next sibling. The parent passed in is never checked itself.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EnergyBarToolkit
{
	public class MadTransform
	{
		//--------------
		// Types
		//--------------

		public delegate bool Predicate<T>(T t);

		//--------------
		// Methods
		//--------------

		public static T CreateChild<T>(Transform parent, string name) where T : Component
		{
			return new GameObject(name) { transform = { parent = parent } }.AddComponent<T>();
		}

		public static T CreateChild<T>(Transform parent, string name, T template) where T : Component
		{
			// Clones the template's whole GameObject and returns the copy of the template's own T.
			GameObject newGameObject = CreateChild(parent, name, template.gameObject);
			return newGameObject.GetComponent<T>();
		}

		public static GameObject CreateChild(Transform parent, string name, GameObject template)
		{
			GameObject newGameObject = null;
			// Instantiate copies the template with its children and components; the name set
			// afterwards replaces the copy's default clone name.
			newGameObject = Object.Instantiate(template) as GameObject;
			newGameObject.transform.parent = parent;
			newGameObject.name = name;
			
			return newGameObject;
		}

		// PE: Recursive, O(n)

		public static T FindChild<T>(Transform parent) where T : Component
		{
			return FindChild<T>(parent,
				t =>
				{
					return true;
				}
			);
		}

		/// <summary>
		/// Returns the first match in depth-first order. With children A (whose child A1 matches)
		/// and B (which also matches), A1's component wins; the result is null when nothing
		/// matches.
		/// </summary>
		public static T FindChild<T>(Transform parent, Predicate<T> predicate) where T : Component
		{
			int childCount = parent.GetChildCount();

			for (int i = 0; i < childCount; i++)
			{
				Transform t = parent.GetChild(i);
				T component = t.GetComponent<T>();

				if (component != null)
				{
					if (predicate(component) == true)
					{
						return component;
					}
				}

				T child = FindChild<T>(t, predicate);

				if (child != null)
				{
					return child;
				}
			}

			return null;
		}

		public static List<T> FindChildren<T>(Transform parent) where T : Component
		{
			return FindChildren<T>(parent,
				t =>
				{
					return true;
				}
			);
		}

		public static List<T> FindChildren<T>(Transform parent, Predicate<T> predicate) where T : Component
		{
			List<T> list = new List<T>();
			int childCount = parent.GetChildCount();

			for (int i = 0; i < childCount; i++)
			{
				Transform t = parent.GetChild(i);
				T component = t.GetComponent<T>();

				if (component != null)
				{
					if (predicate(component) == true)
					{
						list.Add(component);
					}
				}

				// Each subtree's results go right after the child's own component, so the list
				// keeps the order FindChild searches in; an empty list means no match.
				list.AddRange(FindChildren<T>(t, predicate));
			}

			return list;
		}

		public static T FindParent<T>(Transform t) where T : Component
		{
			// The search starts at the parent, so t's own component is skipped; the nearest
			// ancestor holding T wins, and the result is null once the root is passed.
			Transform parent = t.parent;

			while (parent != null)
			{
				T component = parent.GetComponent<T>();

				if (component != null)
				{
					return component;
				}

				parent = parent.parent;
			}

			return null;
		}
	}
}
