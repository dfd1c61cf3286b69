/*
 * Integer tile position on the X and Z axes, with value equality, subtraction, and conversion to
 * and from the protocol TileCoordinate message.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.World
{
    [Serializable]
    public struct TileCoordinate : IEquatable<TileCoordinate>
    {
        public int X;

        public int Z;

        public TileCoordinate(int x, int z)
        {
            X = x;
            Z = z;
        }

        public TileCoordinate(Com.Albetro.Cod.Protocol.TileCoordinate coord)
        {
            X = coord.X;
            Z = coord.Z;
        }

        public static TileCoordinate operator-(TileCoordinate v1, TileCoordinate v2)
        {
            // Subtracts per axis, e.g. (5, 3) − (2, 7) gives (3, −4).
            return new TileCoordinate(v1.X - v2.X, v1.Z - v2.Z);
        }

        public override string ToString()
        {
            return X + ", " + Z;
        }

        public override bool Equals(object other)
		{
            // Anything that is not a boxed TileCoordinate, including null, compares unequal.
            if (other is TileCoordinate == false)
                return false;

			var lhs = (TileCoordinate)other;
            return X == lhs.X && Z == lhs.Z;
		}

        public bool Equals(TileCoordinate other)
        {
            return this.X == other.X && this.Z == other.Z;
        }

        public override int GetHashCode()
		{
            // Multiplication binds tighter than XOR, so (1, 2) hashes to 397 ^ 2 = 399; overflow
            // wraps in the default unchecked context.
            return X * 397 ^ Z;
        }

		public Com.Albetro.Cod.Protocol.TileCoordinate ToProto()
		{
			return new Com.Albetro.Cod.Protocol.TileCoordinate() { X = X, Z = Z };
		}
	}
}
