using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections; //DEBUG
using System.IO;
using System.Collections.Specialized; //pro serilizaci
using System.Xml; //pro serializaci
using System.Xml.Serialization; //pro serializaci

using RAINBOWDATAMANAGERSRVLib;



namespace BelreTec
{
    /// <summary>
    /// Tree node used for printing and for XML serialization; public fields and the public
    /// parameterless constructor let XmlSerializer read and write it.
    /// </summary>
    public class Node
    {
        public string Name; //labelText
        public string HierarchyName;
        public string ObjectID;

        /// <summary>
        /// May be null for a leaf; the printers treat null and an empty list the same way.
        /// </summary>
        public List<Node> Children;

        public Node()
        {

        }

        



        /// <summary>
        /// Depth-first, pre-order print. Each stack entry holds the siblings still to print at one
        /// depth, so the stack height is the current depth plus one.
        /// </summary>
        public static void PrintTree(Node tree)
        {
            // how to represent a tree as a stack - filo

            List<Node> rootAsList = new List<Node>();
            rootAsList.Add(tree);
            List<List<Node>> stack = new List<List<Node>>();
            stack.Add(rootAsList);

            while (stack.Count > 0) 
            {
                // get last item from the stack:
                List<Node> lastLevel = stack[stack.Count - 1];
                // A finished level is popped only on the next pass, so while its last child
                // prints, that level still shows as non-empty.
                if (lastLevel.Count == 0)
                {
                    // remove the empty top level as the stack is filo order:
                    stack.RemoveAt(stack.Count - 1);
                }
                else
                {
                    // Siblings are taken from the front, so they print in list order.
                    tree = lastLevel[0];
                    // remove the last printed sub-tree
                    lastLevel.RemoveAt(0);

                    // print heirarchy
                    string levelMarkings = "";
                    // Skips the current level. A "|" is drawn only for ancestor levels that still
                    // have siblings waiting; a finished level gets blanks. Example: depth 2 with
                    // nothing left at depth 1 gives "|     +- name".
                    for (int i = 0; i < stack.Count - 1; i++)
                    {
                        if (stack[i].Count > 0)
                        {
                            levelMarkings += "|  ";
                        }
                        else
                        {
                            levelMarkings += "   ";
                        }
                    }


                    Console.WriteLine(levelMarkings + "+- " + tree.Name);
                    


                    if (tree.Children != null && tree.Children.Count > 0)
                    {
                                                
                        // A copy is pushed, because RemoveAt above empties this list and would
                        // otherwise clear the node's own Children.
                        stack.Add(new List<Node>(tree.Children));
                        
                        
                    }
                }

            }


        }


        
        //Using with in C#:

        //Description: In C#, the using-statement allows the programmer to specify when objects that use resources should release them. The object provided to the using-statement must implement the IDisposable-interface.
        //This interface provides the Dispose-method, which should release the object's resources.


        //Print to file:
        public static void PrintTreeToFile(Node tree, string myDocPath = @"C:\Users\USER\Documents", string textFileName = @"\WriteLines.txt")
        {
            // how to represent a tree as a stack - filo

            List<Node> rootAsList = new List<Node>();
            // Same traversal as PrintTree, but each line also goes to the file with the ObjectID.
            rootAsList.Add(tree);
            List<List<Node>> stack = new List<List<Node>>();
            stack.Add(rootAsList);

            // Using with in C#:

            //Description: In C#, the using-statement allows the programmer to specify when objects that use resources should release them. The object provided to the using-statement must implement the IDisposable-interface.
            //This interface provides the Dispose-method, which should release the object's resources.

            using (StreamWriter outputFile = new StreamWriter(myDocPath + textFileName))
            {
            

            while (stack.Count > 0) 
            {
                // get last item from the stack:
                List<Node> lastLevel = stack[stack.Count - 1];
                if (lastLevel.Count == 0)
                {
                    // remove the empty top level as the stack is filo order:
                    stack.RemoveAt(stack.Count - 1);
                }
                else
                {
                    tree = lastLevel[0];
                    // remove the last printed sub-tree
                    lastLevel.RemoveAt(0);

                    // print heirarchy
                    string levelMarkings = "";
                    for (int i = 0; i < stack.Count - 1; i++)
                    {
                        if (stack[i].Count > 0)
                        {
                            levelMarkings += "|  ";
                        }
                        else
                        {
                            levelMarkings += "   ";
                        }
                    }


                    Console.WriteLine(levelMarkings + "+- " + tree.Name);
                    // The file line adds " (ObjectID)"; the console line shows the name only.
                    outputFile.WriteLine(levelMarkings + "+- " + tree.Name + " (" + tree.ObjectID + ")");


                    if (tree.Children != null && tree.Children.Count > 0)
                    {
                                                
                        stack.Add(new List<Node>(tree.Children));
                        
                        
                    }
                }

            }

            }
        }






        /// <summary>
        /// FileMode.Create overwrites an existing file. The serializer uses the runtime type, so a
        /// subclass instance is written with its own members.
        /// </summary>
        public static void SerializeXmlTree(Node tree, string myDocPath = @"C:\Users\USER\Documents", string textFileName = @"\ScopeTree.xml")
        {


            Console.WriteLine("Serializuji");
            using (FileStream fs = new FileStream(myDocPath + textFileName, FileMode.Create, FileAccess.Write))
            {

                XmlSerializer xmlser = new XmlSerializer(tree.GetType());
                xmlser.Serialize(fs, tree);


            }



            


        }


        /// <summary>
        /// The tree argument only supplies the type for the serializer; its contents are never
        /// read. A missing file throws on FileMode.Open.
        /// </summary>
        public static Node DeserializeXmlTree(Node tree, string myDocPath = @"C:\Users\USER\Documents", string textFileName = @"\ScopeTree.xml")
        {

            Console.WriteLine("Deserializuji");
            using (FileStream fs = new FileStream(myDocPath + textFileName, FileMode.Open, FileAccess.Read))
            {

                // The cast below throws if the runtime type of tree is not Node or a subclass of
                // it.
                XmlSerializer xmlser = new XmlSerializer(tree.GetType());

                Node tree2;
                tree2 = (Node)xmlser.Deserialize(fs);

                return tree2;

            }

        }

        //Serializer object
        public static void serializeRootNode(Node root, string myDocPath = @"C:\Users\USER\Documents", string textFileName = @"\ScopeTree.xml")
        {
            // Does the same as SerializeXmlTree but writes nothing to the console.
            using (FileStream fs = new FileStream(myDocPath + textFileName, FileMode.Create, FileAccess.Write))
            {

                XmlSerializer xmlser = new XmlSerializer(root.GetType());
                xmlser.Serialize(fs, root);

            }
        }


    }
}
