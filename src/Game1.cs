/*
 * Runs a one-screen rocket obstacle course with three states: a title screen, one gameplay level,
 * and a credits screen that shows the death count. The current state is held in _state. Each
 * gameplay Update turns the keyboard into per-frame displacements, adds wind from the channels,
 * moves the bouncing comets, pushes the rocket out of solid rectangles, respawns it on any hazard
 * contact, and repositions the orbiting comets. Only after all that does it apply the displacement
 * to playerpos and sync rocketCollider. The collision tests read the previous frame's collider
 * plus the pending displacement, so this order matters. Draw renders the same rectangle arrays the
 * collision code tests, so editing an initializer moves both a sprite and its hitbox.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Rockets__n__Rocks__n__Rocks__n__Rocks
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D rocket, checkpointText, deathplanetext, windchanneltextup, background, comettext, windchanneltextright, titlescreen, credits, savetexture, goaltext;
        Song backgroundmusic, menu, creditsong;
        SpriteFont Arial;
        /// <summary>
        /// accelerationX and accelerationY are added straight to playerpos once per Update, so they
        /// are pixel displacements per frame. accelerationY carries over between frames as
        /// momentum, while accelerationX is cleared every frame.
        /// </summary>
        float accelerationX, accelerationY, deltatime;
        Vector2 playerpos;
        /// <summary>
        /// Incremented by Respawn and drawn on the credits screen.
        /// </summary>
        int deaths = -1;
        /// <summary>
        /// Set to true whenever _state changes, so the first Update in the new state swaps the song
        /// once and then clears the flag.
        /// </summary>
        bool newmusik = true;
        Rectangle rocketCollider, currentCheckpoint;

        /// <summary>
        /// Fifteen rectangles whose initial positions are overwritten every gameplay frame by the
        /// three Orbit calls, which own index ranges 0–4, 5–9 and 10–14.
        /// </summary>
        Rectangle[] Orbits = { new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25),
                                new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(0, 0, 25, 25)};
        /// <summary>
        /// Landing on top of any of these makes it the respawn point. NumPad1–3 can also select
        /// entries 1–3 directly.
        /// </summary>
        Rectangle[] checkpoints = { new Rectangle(0, 155, 50, 25), new Rectangle(275, 540, 50, 25), new Rectangle(925, 550, 50, 25), new Rectangle(1750, 150, 50, 25)};
        Rectangle[] windchannelsUp = { new Rectangle(25, 400, 45, 300), new Rectangle(1470, 200, 325, 400)};
        Rectangle GOAL = new Rectangle(350, 165, 100, 25);
        Rectangle[] windchannelsRight = { new Rectangle(350, 840, 550, 140)};
        Rectangle[] comets = { new Rectangle(150, 750, 25, 25), new Rectangle(130, 930, 25, 25), new Rectangle(225, 700, 25, 25),new Rectangle(50, 170, 25, 25),
                                new Rectangle(250, 550, 25, 25), new Rectangle(0, 0, 25, 25), new Rectangle(1775, 0, 25, 25), new Rectangle(800, 500, 25, 25), new Rectangle(850, 660, 40, 40),

            new Rectangle(975, 570, 25, 25), new Rectangle(1640, 250, 25, 25), new Rectangle(1615, 300, 25, 25), new Rectangle(1590, 350, 25, 25), new Rectangle(1565, 400, 25, 25), new Rectangle(1540, 450, 25, 25),
                                new Rectangle(1490, 400, 25, 25), new Rectangle(1750, 300, 25, 25), new Rectangle(1725, 350, 25, 25), new Rectangle(1700, 400, 25, 25), new Rectangle(1675, 450, 25, 25)
                                ,               new Rectangle(1650, 500, 25, 25), new Rectangle(450, 165, 25, 25) , new Rectangle(600, 200, 25, 25) };
        /// <summary>
        /// Solid rectangles around the screen edges, plus one ledge. They block movement like
        /// checkpoints do but never become respawn points.
        /// </summary>
        Rectangle[] outerwalls = { new Rectangle(0, 980, 1800, 20), new Rectangle(0, 0, 1800, 2), new Rectangle(1798, 0, 3, 980), new Rectangle(-10, 0, 10, 980), new Rectangle(1470, 725, 330, 25)};
        /// <summary>
        /// Each entry bounces along one axis under CometMovement and kills the rocket on contact in
        /// DeathColission.
        /// </summary>
        movingcomet[] movingcomets =
        {
            //links
            new movingcomet(new Rectangle(0, 190, 25, 25), 290, 300,true, false), new movingcomet(new Rectangle(0, 265, 25, 25), 290, 300,true, false) , new movingcomet(new Rectangle(350, 790, 25, 25), 290, 650,true, false),
            new movingcomet(new Rectangle(0, 340, 25, 25), 290, 300,true, false), new movingcomet(new Rectangle(0, 600, 25, 25), 290, 300,true, false),
            //rechts
            new movingcomet(new Rectangle(300, 190, 25, 25), -180, 0,false, false), new movingcomet(new Rectangle(300, 265, 25, 25), -180, 0,false, false),new movingcomet(new Rectangle(300, 340, 25, 25), -180, 0,false, false) ,new movingcomet(new Rectangle(650, 580, 25, 25), -180, 350,false, false),
            new movingcomet(new Rectangle(355, 650, 25, 25), 470, 650, true, false),new movingcomet(new Rectangle(355, 720, 25, 25), 470, 650, true, false) ,
            //vertikal
            new movingcomet(new Rectangle(1050, 445, 25, 25), 240, 700, true, true),new movingcomet(new Rectangle(1150, 445, 25, 25), 140, 700, true, true),new movingcomet(new Rectangle(1250, 445, 25, 25), 240, 700, true, true)
            ,new movingcomet(new Rectangle(1350, 445, 25, 25), 190, 700, true, true),new movingcomet(new Rectangle(1450, 445, 25, 25), 140, 700, true, true)
        };
        /// <summary>
        /// Any overlap with one of these triggers Respawn.
        /// </summary>
        Rectangle[] deathplanes = { new Rectangle(325, 0, 25, 425), new Rectangle(70, 400, 1400, 25), new Rectangle(0, 400, 25, 300), new Rectangle(70, 400, 25, 300), new Rectangle(325, 550, 25, 430),
                                    new Rectangle(100, 820, 120, 25), new Rectangle(900, 560, 25, 420), new Rectangle(675, 425, 25, 415), new Rectangle(755, 700, 25, 60), new Rectangle(925, 725, 545, 25)
                                    };
        /// <summary>
        /// Rotation angles in degrees, indexed by the winkelindx argument of Orbit. Entry 0 is
        /// advanced by two Orbit calls per frame.
        /// </summary>
        float[] winkel = new float[2];

        /// <summary>
        /// Selects which branch Update and Draw take. _state starts at the default, TitleScreen.
        /// </summary>
        enum GameState
        {
            TitleScreen,
            Gameplay,
            Credits
        }
        GameState _state;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // The 1800x980 back buffer matches the level coordinates and the full-screen
            // rectangles used in Draw.
            graphics.PreferredBackBufferWidth = 1800;
            graphics.PreferredBackBufferHeight = 980;
            // With a fixed time step, ElapsedGameTime is the constant target step, so deltatime is
            // effectively fixed per frame.
            IsFixedTimeStep = true;
            graphics.SynchronizeWithVerticalRetrace = false;
            graphics.ApplyChanges();
            Content.RootDirectory = "Content";
        }


        protected override void Initialize()
        {
            // Places the rocket just above the first checkpoint. The 25x50 collider is then built
            // from that position.
            playerpos = new Vector2(checkpoints[0].Center.X - 5, checkpoints[0].Top - rocketCollider.Height -4);
            rocketCollider = new Rectangle(Convert.ToInt32(playerpos.X), Convert.ToInt32(playerpos.Y), 25, 50);
            
            base.Initialize();
        }


        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            rocket = Content.Load<Texture2D>("Images/Rakete");
            windchanneltextup = Content.Load<Texture2D>("Images/windchannelup");
            checkpointText = Content.Load<Texture2D>("Images/checkpoint");
            deathplanetext = Content.Load<Texture2D>("Images/deathwalls");
            background = Content.Load<Texture2D>("Images/Background");
            comettext = Content.Load<Texture2D>("Images/comet");
            windchanneltextright = Content.Load<Texture2D>("Images/windchannelright");
            savetexture = Content.Load<Texture2D>("Images/savezone");
            goaltext = Content.Load<Texture2D>("Images/GOAL");
            titlescreen = Content.Load<Texture2D>("Images/TitleScreen");
            credits = Content.Load<Texture2D>("Images/Credits");
            Arial = Content.Load<SpriteFont>("fonts/Fonts");
            backgroundmusic = Content.Load<Song>("Sound/Background");
            menu = Content.Load<Song>("Sound/MenuMusik");
            creditsong = Content.Load<Song>("Sound/Credits");
            MediaPlayer.IsRepeating = true;
            // Lowers the volume by 0.95, for example from 1.0 to 0.05.
            MediaPlayer.Volume -= 0.95f;


        }


        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            KeyboardState k = Keyboard.GetState();
            // Escape quits from any state.
            if (k.IsKeyDown(Keys.Escape))
                Exit();

            switch (_state)
            {
                case GameState.Gameplay:
                    if(newmusik)
                    {
                        // Stopping first ensures the menu or credits song doesn't keep playing
                        // under the new one.
                        MediaPlayer.Stop();
                        MediaPlayer.Play(backgroundmusic);
                        newmusik = false;
                    }

                    // These keys only change where the next respawn puts the rocket. They don't
                    // move the rocket now.
                    if(k.IsKeyDown(Keys.NumPad1))
                    {
                        currentCheckpoint = checkpoints[1];
                    }
                    if (k.IsKeyDown(Keys.NumPad2))
                    {
                        currentCheckpoint = checkpoints[2];
                    }
                    if (k.IsKeyDown(Keys.NumPad3))
                    {
                        currentCheckpoint = checkpoints[3];
                    }
                 

                    // A zero elapsed time falls back to a step of 1 second instead of freezing all
                    // motion.
                    if (gameTime.ElapsedGameTime.TotalMilliseconds > 0)
                        deltatime = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    else deltatime = 1;

                    // Inputs and wind must set the displacements before SolidColission, because
                    // that method predicts the next position from them.
                    RocketControl(deltatime);
                    ChannelColission();
                    foreach(movingcomet movecomet in movingcomets)
                    {
                        CometMovement(movecomet);
                    }
                   // Collision reads rocketCollider, which still holds last frame's position,
                   // because the collider is only synced after the displacement is applied below.
                   SolidColission();
                   DeathColission();

                    // The three calls fill Orbits indices 5–9, 10–14 and 0–4. The last two share
                    // angle slot 0.
                    Orbit(new Vector2(1200, 200), 150, 60, 5, 5, 1, 240);
                    Orbit(new Vector2(700, 300), 100, 40, 10, 5, 0, 120);
                    Orbit(new Vector2(800, 100), 100, 40, 0, 5, 0, 120);

                    playerpos.Y += accelerationY;
                    playerpos.X += accelerationX;
                    rocketCollider.X = (int)playerpos.X;
                    rocketCollider.Y = (int)playerpos.Y;
                    // Horizontal motion has no momentum: it exists only in frames where a key or
                    // wind sets it.
                    accelerationX = 0;

                    break;
                case GameState.TitleScreen:
                    if(newmusik)
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(menu);
                        newmusik = false;
                    }

                    // Space is the only way out of the title screen. Setting the flag makes the
                    // Gameplay branch start its song next frame.
                    if (k.IsKeyDown(Keys.Space))
                    {
                        _state = GameState.Gameplay;
                        newmusik = true;

                    }

                    break;
                // Credits has no exit apart from Escape, since no key is handled here.
                case GameState.Credits:
                    if (newmusik)
                    {
                        MediaPlayer.Stop();
                        MediaPlayer.Play(creditsong);
                        newmusik = false;
                    }
                    break;
            }
           
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Sprites are drawn in order, so later arrays appear on top of earlier ones and the
            // rocket is drawn last.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin();


            
            switch (_state)
            {
                case GameState.Gameplay:
                    spriteBatch.Draw(background, new Rectangle(0,0, 1800, 980), Color.White);
                    foreach (Rectangle checkpoint in checkpoints)
                        spriteBatch.Draw(checkpointText, checkpoint, Color.White);
                    foreach (Rectangle up in windchannelsUp)
                         spriteBatch.Draw(windchanneltextup, up, Color.White);

                    foreach (Rectangle death in deathplanes)
                        spriteBatch.Draw(deathplanetext, death, Color.White);

                    foreach (movingcomet comet in movingcomets)
                        spriteBatch.Draw(comettext, comet.position, Color.White);

                    foreach (Rectangle comet in comets)
                        spriteBatch.Draw(comettext, comet, Color.White);

                    foreach (Rectangle right in windchannelsRight)
                        spriteBatch.Draw(windchanneltextright, right, Color.White);

                    foreach (Rectangle save in outerwalls)
                        spriteBatch.Draw(savetexture, save, Color.White);
                    foreach (Rectangle orbit in Orbits)
                        spriteBatch.Draw(comettext, orbit, Color.White);

                    spriteBatch.Draw(goaltext, GOAL, Color.White);
                    spriteBatch.Draw(rocket, playerpos, Color.White);




                    break;
                case GameState.TitleScreen:
                    spriteBatch.Draw(titlescreen, new Rectangle(0,0, 1800, 980), Color.White);

                    break;
                case GameState.Credits:
                    spriteBatch.Draw(credits, new Rectangle(0, 0, 1800, 980), Color.White);
                    // Shows the number of Respawn calls as plain text at a fixed spot on the
                    // credits image.
                    spriteBatch.DrawString(Arial, $"{deaths}", new Vector2(1005, 170), Color.Red);
                    
                    break;
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Builds the frame's displacement from held keys. At 60 fps, deltatime is about 1/60, so
        /// gravity adds about 1 px per frame and stops adding once accelerationY reaches 3. Thrust
        /// subtracts about 1.67 per frame down to -5, and the down key adds 2 per frame up to 5.
        /// Because each cap is checked before adding, the value can overshoot a cap by one step.
        /// </summary>
        private void RocketControl(float deltatime)
        {
            if (accelerationY < 3 && (!Keyboard.GetState().IsKeyDown(Keys.W) || !Keyboard.GetState().IsKeyDown(Keys.Up)))
            {
                accelerationY += 60 * deltatime;
            }
            if ((Keyboard.GetState().IsKeyDown(Keys.W) || Keyboard.GetState().IsKeyDown(Keys.Up)))
            {
                if (accelerationY > -5)
                {
                    accelerationY -= 100 * deltatime;
                }
            }

            if ((Keyboard.GetState().IsKeyDown(Keys.S) || Keyboard.GetState().IsKeyDown(Keys.Down)))
            {
                if (accelerationY < 5)
                {
                    accelerationY += 120 * deltatime;
                }
            }

            // If both are held, left is assigned after right and wins.
            if ((Keyboard.GetState().IsKeyDown(Keys.D) || Keyboard.GetState().IsKeyDown(Keys.Right)))
            {
                accelerationX = 180 * deltatime;

            }

            if ((Keyboard.GetState().IsKeyDown(Keys.A) || Keyboard.GetState().IsKeyDown(Keys.Left)))
            {
                accelerationX = -180 * deltatime;
            }

        }

        /// <summary>
        /// For each checkpoint and wall, it checks whether the pending displacement would cross the
        /// top, left, right or bottom edge, in that order. Because of the else-if chain, at most
        /// one push per rectangle happens per frame.
        /// </summary>
        private void SolidColission()
        {
            foreach (Rectangle checkpoint in checkpoints)
            {
                // Landing case, for example: collider bottom 153 with accelerationY 3 gives 156,
                // which is past top 155. The push is 155-153-5 = -3, and the +3 applied at the end
                // of Update leaves the bottom at 153 again. The rocket therefore rests 2 px above
                // the surface without accelerationY being reset.
                if (rocketCollider.Bottom + accelerationY > checkpoint.Top && rocketCollider.Top < checkpoint.Top && rocketCollider.Right > checkpoint.Left && rocketCollider.Left < checkpoint.Right)
                {
                    playerpos += new Vector2(0, checkpoint.Top - rocketCollider.Bottom - 5);
                    // Any checkpoint the rocket rests on becomes the respawn target. This repeats
                    // every frame while it stands there.
                    currentCheckpoint = checkpoint;
                }
                else if (rocketCollider.Right + accelerationX > checkpoint.Left && rocketCollider.Left < checkpoint.Left && rocketCollider.Bottom > checkpoint.Top && rocketCollider.Top < checkpoint.Bottom)
                {
                    // Moves the rocket so its right edge meets the checkpoint's left edge. The
                    // same approach, mirrored, is used for the other side and for the walls below.
                    playerpos += new Vector2(checkpoint.Left - rocketCollider.Right, 0);
                }
                else if (rocketCollider.Left + accelerationX < checkpoint.Right && rocketCollider.Right > checkpoint.Right && rocketCollider.Bottom > checkpoint.Top && rocketCollider.Top < checkpoint.Bottom)
                {
                    playerpos += new Vector2(checkpoint.Right - rocketCollider.Left, 0);
                }
                else if (rocketCollider.Top + accelerationY < checkpoint.Bottom && rocketCollider.Bottom > checkpoint.Bottom && rocketCollider.Left > checkpoint.Left && rocketCollider.Left < checkpoint.Right)
                {
                    playerpos += new Vector2(0, checkpoint.Bottom - rocketCollider.Top + 5);
                }

            }

            foreach (Rectangle wall in outerwalls)
            {
                if (rocketCollider.Bottom + accelerationY > wall.Top && rocketCollider.Top < wall.Top && rocketCollider.Right > wall.Left && rocketCollider.Left < wall.Right)
                {
                    playerpos += new Vector2(0, wall.Top - rocketCollider.Bottom - 5);
                }
                else if (rocketCollider.Right + accelerationX > wall.Left && rocketCollider.Left < wall.Left && rocketCollider.Bottom > wall.Top && rocketCollider.Top < wall.Bottom)
                {
                    playerpos += new Vector2(wall.Left - rocketCollider.Right, 0);
                }
                else if (rocketCollider.Left + accelerationX < wall.Right && rocketCollider.Right > wall.Right && rocketCollider.Bottom > wall.Top && rocketCollider.Top < wall.Bottom)
                {
                    playerpos += new Vector2(wall.Right - rocketCollider.Left, 0);
                }
                else if (rocketCollider.Top + accelerationY < wall.Bottom && rocketCollider.Bottom > wall.Bottom && rocketCollider.Left > wall.Left && rocketCollider.Left < wall.Right)
                {
                    playerpos += new Vector2(0,wall.Bottom - rocketCollider.Top + 5);
                }
                    

            }

            // The goal only checks for landing from above. Touching it ends gameplay and switches
            // to the credits song.
            if (rocketCollider.Bottom + accelerationY > GOAL.Top && rocketCollider.Top < GOAL.Top && rocketCollider.Right > GOAL.Left && rocketCollider.Left < GOAL.Right)
            {
                _state = GameState.Credits;
                newmusik = true;
            }
        }

        /// <summary>
        /// Wind adds to the displacement the controls have already set this frame. Upward wind
        /// builds momentum until accelerationY reaches -10, while sideways wind adds 360 *
        /// deltatime, about 6 px per frame at 60 fps.
        /// </summary>
        private void ChannelColission()
        {
            foreach (Rectangle up in windchannelsUp)
                if (rocketCollider.Intersects(up))
                {
                    if (accelerationY > -10)
                        accelerationY -= 120 * deltatime;
                }

            foreach (Rectangle right in windchannelsRight)
                if (rocketCollider.Intersects(right))
                {
                    accelerationX += 360 * deltatime;
                }
        }

        /// <summary>
        /// Moves one comet by speed * deltatime, rounded to whole pixels, and flips the sign of
        /// speed when it reaches either bound. For example, speed 300 at 1/60 s moves 5 px per
        /// frame.
        /// </summary>
        private void CometMovement(movingcomet comet)
        {
            // Comets with both flags set skip both horizontal branches, because the second branch
            // needs right to be false. They move only vertically.
            if (comet.right && !comet.up)
            {
                comet.position.X += Convert.ToInt32(comet.speed * deltatime);
                if (comet.position.X >= comet.stop || comet.position.X <= comet.start)
                    comet.speed *= -1;
            }

            else if (comet.right == false)
            {
                comet.position.X += Convert.ToInt32(comet.speed * deltatime);
                if (comet.position.X <= comet.stop || comet.position.X >= comet.start)
                {
                    comet.speed *= -1;
                }
            }

            if(comet.up)
            {
                comet.position.Y += Convert.ToInt32(comet.speed * deltatime);
                if(comet.position.Y <= comet.start || comet.position.Y >= comet.stop)
                {
                    comet.speed *= -1;
                }

            }
            
        }

        /// <summary>
        /// Tests moving comets, death planes, static comets and orbiting comets. Each overlapping
        /// hazard calls Respawn, so touching two in one frame counts two deaths.
        /// </summary>
        private void DeathColission()
        {
            foreach (movingcomet comet in movingcomets)
            {
                if (rocketCollider.Intersects(comet.position))
                {
                    Respawn();
                }
            }

            foreach (Rectangle deathplane in deathplanes)
            {
                if (rocketCollider.Intersects(deathplane))
                {
                    Respawn();
                }
            }
            foreach (Rectangle comet in comets)
            {
                if (rocketCollider.Intersects(comet))
                {
                    Respawn();
                }
            }

            
            foreach (Rectangle orbit in Orbits)
            {
                if (rocketCollider.Intersects(orbit))
                {
                    Respawn();
                }
            }

        }

        /// <summary>
        /// Places Orbits[cometindx] through Orbits[cometindx + amount - 1] on a circle of the given
        /// radius around middle. Each entry's angle is the shared angle plus offset * a degrees,
        /// converted to radians. For example, the first Update call uses indices 5–9 with offset
        /// 60, giving angles base+300, +360, +420, +480 and +540. That spaces them 60 degrees
        /// apart.
        /// </summary>
        private void Orbit(Vector2 middle,int radius,int offset, int cometindx,int amount,int winkelindx, int speed)
        {
            for (int a = cometindx; a < cometindx + amount; a++)
            {
                // Each rectangle's top-left corner, not its center, sits on the circle.
                Orbits[a].X = (int)middle.X + (int)(Math.Cos((winkel[winkelindx] + offset * a) / 180f * Math.PI) * radius);
                Orbits[a].Y = (int)middle.Y + (int)(Math.Sin((winkel[winkelindx] + offset * a) / 180f * Math.PI) * radius);

            }
            // The angle is reset once it passes 360. Sine and cosine are periodic, so positions
            // don't jump at the reset.
            if (winkel[winkelindx] > 360)
            {
                winkel[winkelindx] = 0;
            }
            // The angle advances after positioning, so the new value is first used next frame.
            // Speed is in degrees per second; slot 0 is advanced twice per frame, about 240
            // degrees per second in total.
            winkel[winkelindx] += speed * deltatime;
        }

        /// <summary>
        /// Places the rocket with its left edge at the checkpoint's center and its bottom at the
        /// checkpoint's top, then clears the falling momentum. The displacement is still applied
        /// and the collider synced at the end of Update.
        /// </summary>
        private void Respawn()
        {
            playerpos = new Vector2(currentCheckpoint.Center.X, currentCheckpoint.Top - rocketCollider.Height);
            accelerationY = 0;
            deaths++;
        }

    }
}
