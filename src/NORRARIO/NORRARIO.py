print("NORRARIO is ready")
