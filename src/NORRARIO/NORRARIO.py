from norrario import macro

print("NORRARIO is ready")
macro.showcalculator()
