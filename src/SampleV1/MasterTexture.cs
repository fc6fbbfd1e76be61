/*
 * Loads the sprite textures for birds, one pig type, and wood, stone and crystal blocks once, in
 * the constructor, from a shared content manager, and keeps them in public fields. Bird and pig
 * art is stored as a map from an Action value to one texture. Block art is stored per material and
 * shape as a list of numbered variants of that shape, and each entry maps the four damage states
 * to a texture. Every loader reads the content field, so it must be set before they run, and a
 * null manager yields empty collections instead of loading anything.
 */
using System;
using System.Collections.Generic;
using FarseerPhysics.Dynamics;
using FarseerPhysics.SamplesFramework;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace SampleV1
{
    /// <summary>
    /// Callers pick a texture by indexing a field with a variant number and a State or Action
    /// value; the class itself does not change the collections after construction.
    /// </summary>
    public class MasterTexture
    {
         /// <summary>
         /// Kept so the private loaders can reach it; only those loaders read it, during
         /// construction, so reassigning it later reloads nothing.
         /// </summary>
         public ContentManager content;
         /// <summary>
         /// Keys are the four bird Action values BIRD_IDLE, BIRD_LAUGH, BIRD_CLOSE_EYE and
         /// BIRD_SHOCK, or none when the content manager is null.
         /// </summary>
         public Dictionary<Action, Texture2D> RedBirdTextures;
         public Dictionary<Action, Texture2D> AzureBirdTextures;
         /// <summary>
         /// Holds only PIG_IDLE and PIG_CLOSE_EYE, so looking up any other Action with the indexer
         /// throws KeyNotFoundException.
         /// </summary>
         public Dictionary<Action, Texture2D> SmallPigTextures;
         public Dictionary<Action, Texture2D> MediumPigTextures;
         public Dictionary<Action, Texture2D> BigPigTextures;
         /// <summary>
         /// List position p holds the asset variant numbered p + 1, so index 0 is suffix 1; each
         /// dictionary has exactly the keys BRICK_STANDARD and BRICK_DAMAGE1 to BRICK_DAMAGE3.
         /// </summary>
         public List<Dictionary<State, Texture2D>> HorizontalWoodBrickTextures;
         public List<Dictionary<State, Texture2D>> VerticalWoodBrickTextures;
         /// <summary>
         /// Square and circle lists hold two variants (indices 0 and 1) while horizontal and
         /// vertical lists hold three, so an index valid for one shape may be out of range for
         /// another.
         /// </summary>
         public List<Dictionary<State, Texture2D>> SquareWoodTextures;
         public List<Dictionary<State, Texture2D>> CircleWoodTextures;
         public List<Dictionary<State, Texture2D>> HorizontalStoneBrickTextures;
         public List<Dictionary<State, Texture2D>> VerticalStoneBrickTextures;
         public List<Dictionary<State, Texture2D>> SquareStoneTextures;
         public List<Dictionary<State, Texture2D>> CircleStoneTextures;
         public List<Dictionary<State, Texture2D>> HorizontalCrystalBrickTextures;
         public List<Dictionary<State, Texture2D>> VerticalCrystalBrickTextures;
         public List<Dictionary<State, Texture2D>> SquareCrystalTextures;
         public List<Dictionary<State, Texture2D>> CircleCrystalTextures;
        /// <summary>
        /// Each loader runs once, in field order, and its result replaces the field; a missing
        /// asset makes ContentManager.Load throw, which aborts construction.
        /// </summary>
        public MasterTexture(ContentManager content)
        {
            // Must come first: every loader checks and reads this field, so assigning it after the
            // calls would leave all collections empty.
            this.content = content;
            RedBirdTextures = LoadRedBird();
            AzureBirdTextures = LoadAzureBird();
            SmallPigTextures = LoadSmallPig();
            HorizontalWoodBrickTextures = LoadHorizontalWoodBrick();
            VerticalWoodBrickTextures = LoadVerticalWoodBrick();
            SquareWoodTextures = LoadSquareWoodBrick();
            CircleWoodTextures = LoadCircleWoodBrick();
            HorizontalStoneBrickTextures = LoadHorizontalStoneBrick();
            VerticalStoneBrickTextures = LoadVerticalStoneBrick();
            SquareStoneTextures = LoadSquareStoneBrick();
            CircleStoneTextures = LoadCircleStoneBrick();
            HorizontalCrystalBrickTextures = LoadHorizontalCrystalBrick();
            VerticalCrystalBrickTextures = LoadVerticalCrystalBrick();
            SquareCrystalTextures = LoadSquareCrystalBrick();
            CircleCrystalTextures = LoadCircleCrystalBrick();
        }
        /// <summary>
        /// Builds three entries from variants 1 to 3; for i = 2, all four textures use the same
        /// file name "rong2" in four sibling folders, one per damage state.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadHorizontalWoodBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            // With no content manager, the method skips loading and returns an empty list rather
            // than null, so callers can still read Count.
            if (content != null)
            {
                // Bounds 1 and 4 give i = 1, 2, 3, matching the numeric suffix of the asset names
                // rather than a zero-based index.
                for (int i = 1; i < 4; ++i)
                {
                    // A fresh dictionary per variant keeps the states of different variants apart;
                    // reusing one would make the second Add of a key throw.
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Wood/ngang/ngangchuan/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Wood/ngang/ngangdam1/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Wood/ngang/ngangdam2/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Wood/ngang/ngangdam3/rong" + i));
                    // Appended in loop order, which is what ties list index i - 1 to suffix i.
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Same pattern as the horizontal loader, with three variants and four damage states each,
        /// but it reads the "doc" folders and "cao" file names of the same material.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadVerticalWoodBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 4; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Wood/doc/docchuan/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Wood/doc/docdam1/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Wood/doc/docdam2/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Wood/doc/docdam3/cao" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Builds only two variants, because the loop stops before 3; asking this list for index 2
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadSquareWoodBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 3; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Wood/vuong/vuongchuan/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Wood/vuong/vuongdam1/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Wood/vuong/vuongdam2/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Wood/vuong/vuongdam3/vuong" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Two variants like the square loader, with each state loaded from its own subfolder under
        /// the "tron" folder.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadCircleWoodBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 3; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Wood/tron/tronchuan/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Wood/tron/trondam1/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Wood/tron/trondam2/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Wood/tron/trondam3/tron" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Repeats the wood horizontal loader under the "Stone" root folder; only that path segment
        /// selects the material, so the three material families have identical shapes and counts.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadHorizontalStoneBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 4; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Stone/ngang/ngangchuan/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Stone/ngang/ngangdam1/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Stone/ngang/ngangdam2/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Stone/ngang/ngangdam3/rong" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Three vertical stone variants with four states each; index 0 holds suffix 1.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadVerticalStoneBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 4; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Stone/doc/docchuan/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Stone/doc/docdam1/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Stone/doc/docdam2/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Stone/doc/docdam3/cao" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Two square stone variants; the loop bound 3 excludes a third.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadSquareStoneBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 3; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Stone/vuong/vuongchuan/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Stone/vuong/vuongdam1/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Stone/vuong/vuongdam2/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Stone/vuong/vuongdam3/vuong" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Two circle stone variants, loaded from the "tron" subfolders of the stone root.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadCircleStoneBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 3; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Stone/tron/tronchuan/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Stone/tron/trondam1/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Stone/tron/trondam2/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Stone/tron/trondam3/tron" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Crystal horizontal set with three variants, built the same way as wood and stone, so an
        /// index valid there is valid here.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadHorizontalCrystalBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 4; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Crystal/ngang/ngangchuan/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Crystal/ngang/ngangdam1/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Crystal/ngang/ngangdam2/rong" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Crystal/ngang/ngangdam3/rong" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Three crystal vertical variants; a failing Load on any of the twelve calls stops the
        /// whole constructor.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadVerticalCrystalBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 4; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Crystal/doc/docchuan/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Crystal/doc/docdam1/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Crystal/doc/docdam2/cao" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Crystal/doc/docdam3/cao" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Two crystal square variants, from eight Load calls in all.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadSquareCrystalBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 3; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Crystal/vuong/vuongchuan/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Crystal/vuong/vuongdam1/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Crystal/vuong/vuongdam2/vuong" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Crystal/vuong/vuongdam3/vuong" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Two crystal circle variants; as with every block loader here, a null content field
        /// returns an empty list.
        /// </summary>
        private List<Dictionary<State, Texture2D>> LoadCircleCrystalBrick()
        {
            List<Dictionary<State, Texture2D>> textures = new List<Dictionary<State, Texture2D>>();
            if (content != null)
            {
                for (int i = 1; i < 3; ++i)
                {
                    Dictionary<State, Texture2D> allStates = new Dictionary<State, Texture2D>();
                    allStates.Add(State.BRICK_STANDARD, content.Load<Texture2D>("Brick/Crystal/tron/tronchuan/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE1, content.Load<Texture2D>("Brick/Crystal/tron/trondam1/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE2, content.Load<Texture2D>("Brick/Crystal/tron/trondam2/tron" + i));
                    allStates.Add(State.BRICK_DAMAGE3, content.Load<Texture2D>("Brick/Crystal/tron/trondam3/tron" + i));
                    textures.Add(allStates);
                }
            }
            return textures;
        }
        /// <summary>
        /// Maps each of four bird actions to one texture from the red folder; Add would throw on a
        /// repeated key, and each key appears once.
        /// </summary>
        private Dictionary<Action, Texture2D> LoadRedBird()
        {
            Dictionary<Action, Texture2D> textures = new Dictionary<Action, Texture2D>();
            if (content != null)
            {
                textures.Add(Action.BIRD_IDLE, content.Load<Texture2D>("Bird/Red/standard"));
                textures.Add(Action.BIRD_LAUGH, content.Load<Texture2D>("Bird/Red/active"));
                // The file name here is attack1, while the azure set uses attack for the same
                // BIRD_CLOSE_EYE key.
                textures.Add(Action.BIRD_CLOSE_EYE, content.Load<Texture2D>("Bird/Red/attack1"));
                textures.Add(Action.BIRD_SHOCK, content.Load<Texture2D>("Bird/Red/dying"));
            }
            return textures;
        }
        /// <summary>
        /// Uses the same four keys as the red bird, so code that switches between the two sets can
        /// use one key list.
        /// </summary>
        private Dictionary<Action, Texture2D> LoadAzureBird()
        {
            Dictionary<Action, Texture2D> textures = new Dictionary<Action, Texture2D>();
            if (content != null)
            {
                textures.Add(Action.BIRD_IDLE, content.Load<Texture2D>("Bird/Azure/standard"));
                textures.Add(Action.BIRD_LAUGH, content.Load<Texture2D>("Bird/Azure/active"));
                textures.Add(Action.BIRD_CLOSE_EYE, content.Load<Texture2D>("Bird/Azure/attack"));
                textures.Add(Action.BIRD_SHOCK, content.Load<Texture2D>("Bird/Azure/dying"));
            }
            return textures;
        }
        /// <summary>
        /// Loads only two pig actions; the file names are numbered assets rather than action names,
        /// so the mapping to Action lives only in these two lines.
        /// </summary>
        private Dictionary<Action, Texture2D> LoadSmallPig()
        {
            Dictionary<Action, Texture2D> textures = new Dictionary<Action, Texture2D>();
            if (content != null)
            {
                textures.Add(Action.PIG_IDLE, content.Load<Texture2D>("Pig/Small/Element119"));
                textures.Add(Action.PIG_CLOSE_EYE, content.Load<Texture2D>("Pig/Small/Element122"));
            }
            // Returned even when empty, so SmallPigTextures is not null after construction.
            return textures;
        }
    }
}
