// Posts the login form and shows the server's answer (1 = signed in, 2000/2002/2003 = refused).
document.getElementById('login').onsubmit = function (e) {
    e.preventDefault();
    var xhr = new XMLHttpRequest();
    xhr.open('POST', this.action);
    xhr.onload = function () { document.getElementById('result').textContent = xhr.responseText; };
    xhr.send(new FormData(this));
};
