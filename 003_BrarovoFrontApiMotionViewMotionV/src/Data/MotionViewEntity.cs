/*
 * Base for data objects whose identity is their Guid: two entities are equal when their Ids match,
 * and the hash follows the Id.
 */
using System;

namespace Brarovo.Front.Api.MotionView.MotionView.Data
{
    internal class MotionViewEntity
    {
        public MotionViewEntity(Guid id)
        {
            Id = id;
        }


        public Guid Id { get; private set; }


        public override bool Equals(object obj)
        {
            var entity = obj as MotionViewEntity;
            return entity != null && entity.Id == Id;
        }


        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
